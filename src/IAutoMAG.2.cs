using System.ServiceModel;
using System;
using System.ComponentModel;

namespace SymeRo.AutoMAG.API;

using SymeRo.AutoMAG.API.Enums;
using SymeRo.AutoMAG.API.Types;

/// <summary>
/// API providing convinient way to manage AutoMAG racks witch state sanity checks.
/// </summary>
[ServiceContractAttribute(Name = "automag.json")]
[DescriptionAttribute("API providing convinient way to manage AutoMAG racks witch state sanity checks.")]
public interface IAutoMAG : IDisposable
{
	/// <summary>
	/// Check if container can be picked up from rack.
	/// </summary>
	/// <returns>Return <code>true</code> if container can be picked up.</returns>
	[OperationContractAttribute()]
	[DescriptionAttribute("Check if container can be picked up from rack.")]
	[return: DescriptionAttribute("Return <code>true</code> if container can be picked up.")]
	bool StateCanGet(
		[DescriptionAttribute("Rack Id.")]
		string rackId,
		[DescriptionAttribute("Rail Id.")]
		string railId,
		[DescriptionAttribute("Level on rack.")]
		int level,
		[DescriptionAttribute("Span at which container is stored.")]
		int span,
		[DescriptionAttribute("Block in which container is located.")]
		string blockId,
		[DescriptionAttribute("Position of container inside of bin. If 0 or null check first stored (max position).")]
		int? position,
		[DescriptionAttribute("Predicted state after task. If null current state is considered if empty predicted state after all tasks.")]
		Guid? predicted);

	/// <summary>
	/// Check if container can be put onto storage position in rack from rack.
	/// </summary>
	/// <returns>Return <code>true</code> if container can be stored at provided location.</returns>
	[OperationContractAttribute()]
	[DescriptionAttribute("Check if container can be put onto storage position in rack from rack.")]
	[return: DescriptionAttribute("Return <code>true</code> if container can be stored at provided location.")]
	bool StateCanStore(
		[DescriptionAttribute("Rack Id.")]
		string rackId,
		[DescriptionAttribute("Container type.")]
		string type,
		[DescriptionAttribute("Rail Id.")]
		string railId,
		[DescriptionAttribute("Level on rack.")]
		int level,
		[DescriptionAttribute("Span at which container should be stored.")]
		int span,
		[DescriptionAttribute("Block in which container should be located.")]
		string blockId,
		[DescriptionAttribute("Predicted state after task. If null current state is considered if empty predicted state after all tasks.")]
		Guid? predicted);

	/// <summary>
	/// Check if cell in rack is empty or not.
	/// </summary>
	/// <returns>Return <code>true</code> if cell is empty.</returns>
	[OperationContractAttribute()]
	[DescriptionAttribute("Check if cell in rack is empty or not.")]
	[return: DescriptionAttribute("Return <code>true</code> if cell is empty.")]
	bool StateIsEmpty(
		[DescriptionAttribute("Rack Id.")]
		string rackId,
		[DescriptionAttribute("Level on rack.")]
		int level,
		[DescriptionAttribute("Span at which container should be stored.")]
		int span,
		[DescriptionAttribute("Position of container inside of bin.")]
		int position,
		[DescriptionAttribute("Block in which container should be located.")]
		string blockId,
		[DescriptionAttribute("Predicted state after task. If null current state is considered if empty predicted state after all tasks.")]
		Guid? predicted);

	/// <summary>
	/// Get container id at provided location.
	/// </summary>
	/// <returns>Return <code>true</code> if container can be picked up.</returns>
	[OperationContractAttribute(Name = "StateGetContainerIdPos")]
	[DescriptionAttribute("Get container id at provided location.")]
	[return: DescriptionAttribute("Return <code>true</code> if container can be picked up.")]
	Transport.Container StateGetContainerId(
		[DescriptionAttribute("Rack Id.")]
		string rackId,
		[DescriptionAttribute("Level on rack.")]
		int level,
		[DescriptionAttribute("Span at which container is stored.")]
		int span,
		[DescriptionAttribute("Block in which container is located.")]
		string blockId,
		[DescriptionAttribute("Position of container inside of bin.")]
		int position,
		[DescriptionAttribute("Predicted state after task. If null current state is considered if empty predicted state after all tasks.")]
		Guid? predicted);

	/// <summary>
	/// Get container id at provided location.
	/// </summary>
	/// <returns>Return container.</returns>
	[OperationContractAttribute()]
	[DescriptionAttribute("Get container id at provided location.")]
	[return: DescriptionAttribute("Return container.")]
	Transport.Container StateGetContainerId(
		[DescriptionAttribute("Rack Id.")]
		string rackId,
		[DescriptionAttribute("Level on rack.")]
		int level,
		[DescriptionAttribute("Span at which container is stored.")]
		int span,
		[DescriptionAttribute("Block in which container is located.")]
		string blockId,
		[DescriptionAttribute("Rail from which to look for container.")]
		string railId,
		[DescriptionAttribute("Predicted state after task. If null current state is considered if empty predicted state after all tasks.")]
		Guid? predicted);

	/// <summary>
	/// Check if container can be picked up from rack.
	/// </summary>
	/// <returns>Return <code>true</code> if at lest one container with provided id can be picked up.</returns>
	[OperationContractAttribute()]
	[DescriptionAttribute("Check if container can be picked up from rack.")]
	[return: DescriptionAttribute("Return <code>true</code> if at lest one container with provided id can be picked up.")]
	bool StateIsAvaliable(
		[DescriptionAttribute("Rack Id.")]
		string rackId,
		[DescriptionAttribute("Rail Id.")]
		string railId,
		[DescriptionAttribute("Id of container.")]
		string contentId,
		[DescriptionAttribute("Predicted state after task. If null current state is considered if empty predicted state after all tasks.")]
		Guid? predicted);

	/// <summary>
	/// Check if container is available on rack.
	/// </summary>
	/// <returns>Return <code>true</code> if at lest one container with provided id is stored on rack.</returns>
	[OperationContractAttribute()]
	[DescriptionAttribute("Check if container is available on rack.")]
	[return: DescriptionAttribute("Return <code>true</code> if at lest one container with provided id is stored on rack.")]
	bool StateIsInStock(
		[DescriptionAttribute("Rack Id.")]
		string rackId,
		[DescriptionAttribute("Id of container.")]
		string contentId,
		[DescriptionAttribute("Predicted state after task. If null current state is considered if empty predicted state after all tasks.")]
		Guid? predicted);

	/// <summary>
	/// Get all containers stored on rack.
	/// </summary>
	/// <returns>Array of all stored containers.</returns>
	[OperationContractAttribute()]
	[DescriptionAttribute("Get all containers stored on rack.")]
	[return: DescriptionAttribute("Array of all stored containers.")]
	RackContent[] StateGetContent(
		[DescriptionAttribute("Rack Id.")]
		string rackId,
		[DescriptionAttribute("Predicted state after task. If null current state is considered if empty predicted state after all tasks.")]
		Guid? predicted);

	/// <summary>
	/// Perform move inside rack content.<br/>
	/// <b>Changes are not saved.</b>
	/// </summary>
	/// <returns>Array of all stored containers after move.</returns>
	[OperationContractAttribute()]
	[DescriptionAttribute("Perform move inside rack content.<br/><b>Changes are not saved.</b>")]
	[return: DescriptionAttribute("Array of all stored containers after move.")]
	RackContent[] StateChangeContent(
		[DescriptionAttribute("Rack Id.")]
		string rackId,
		[DescriptionAttribute("Rack content to modify.")]
		RackContent[] content,
		[DescriptionAttribute("Move to perform.")]
		AlgorithmMove move,
		bool force = false);

	/// <summary>
	/// Allows to import rack state into API.<br/><br/>
	/// <b>Do not use in production environment unless necessary. This</b><br/>
	/// <b>will replace current rack state if there are no tasks pending.</b>
	/// </summary>
	/// <returns>Returns <code>true</code> if operation was successful.</returns>
	[OperationContractAttribute()]
	[DescriptionAttribute("Allows to import rack state into API.<br/><br/>\n<b>Do not use in production environment unless necessary. This</b><br/><b>\nwill replace current rack state if there are no tasks pending.</b>")]
	[return: DescriptionAttribute("Returns <code>true</code> if operation was successful.")]
	bool StateImportContent(
		[DescriptionAttribute("Rack Id.")]
		string rackId,
		[DescriptionAttribute("New rack content.")]
		RackContent[] content,
		[DescriptionAttribute("Force change.")]
		bool force = false);

	/// <summary>
	/// Count all free places inside rack.
	/// </summary>
	/// <returns>Returns amount of free places inside a rack.</returns>
	[OperationContractAttribute()]
	[DescriptionAttribute("Count all free places inside rack.")]
	[return: DescriptionAttribute("Returns amount of free places inside a rack.")]
	int StateCountFreePlaces(
		[DescriptionAttribute("Rack Id.")]
		string rackId,
		[DescriptionAttribute("Predicted state after task. If null current state is considered if empty predicted state after all tasks.")]
		Guid? predicted);

	/// <summary>
	/// Count all free places inside rack.
	/// </summary>
	/// <returns>Returns amount of occupied places inside a rack.</returns>
	[OperationContractAttribute()]
	[DescriptionAttribute("Count all free places inside rack.")]
	[return: DescriptionAttribute("Returns amount of occupied places inside a rack.")]
	int StateCountOccupiedPlaces(
		[DescriptionAttribute("Rack Id.")]
		string rackId,
		[DescriptionAttribute("Predicted state after task. If null current state is considered if empty predicted state after all tasks.")]
		Guid? predicted);

	/// <summary>
	/// Rebuild rack state based on rack manufacturer API.
	/// </summary>
	/// <returns>Returns state from external rack manufacturwer API. Returns null if not supported</returns>
	[OperationContractAttribute()]
	[DescriptionAttribute("Rebuild rack state based on rack manufacturer API.")]
	[return: DescriptionAttribute("Returns state from external rack manufacturwer API. Returns null if not supported")]
	RackContent[]? StateRebuild(
		[DescriptionAttribute("Rack Id.")]
		string rackId);

	/// <summary>
	/// Creates an event on a rail of a rack and returns its id as a Guid. The five integer and five
	/// string slots are passed through as given. Their meaning depends on the value of type, which
	/// this contract does not define. The defaults apply only to callers that bind to this
	/// interface directly. A client built from the service description may still have to send every
	/// value, so 0 for AutoMAG_Task_Id and null for the slots should be treated as ordinary values.
	/// The parameter names, including the mixed-case ones, are part of the operation's wire
	/// contract under this service name. Renaming or reordering them changes what existing clients
	/// have to send. Unlike most operations here, this one carries no DescriptionAttribute, so
	/// generated documentation shows no text for it or its parameters.
	/// </summary>
	[OperationContractAttribute()]
	Guid EventCreate(
		[DescriptionAttribute("Rack Id.")]
		string rackId,
		[DescriptionAttribute("Rail Id.")]
		string railId, int type, bool incoming = false, long AutoMAG_Task_Id = 0, int? IntValue1 = null, int? IntValue2 = null, int? IntValue3 = null, int? IntValue4 = null, int? IntValue5 = null, string? StringValue1 = null, string? StringValue2 = null, string? StringValue3 = null, string? StringValue4 = null, string? StringValue5 = null);

	/// <summary>
	/// Set emulator time scale.
	/// </summary>
	[OperationContractAttribute()]
	[DescriptionAttribute("Set emulator time scale.")]
	void EmulatorTimeScale(
		[DescriptionAttribute("Enable or disable emulator.")]
		float scale);

	/// <summary>
	/// Enable emulator for test environment.
	/// </summary>
	[OperationContractAttribute()]
	[DescriptionAttribute("Enable emulator for test environment.")]
	void EmulatorEnable(
		[DescriptionAttribute("Enable or disable emulator.")]
		bool enable);

	/// <summary>
	/// Enable emulator for test environment.
	/// </summary>
	[OperationContractAttribute()]
	[DescriptionAttribute("Enable emulator for test environment.")]
	bool EmulatorEnabled();

	/// <summary>
	/// Gel list of available racks.
	/// </summary>
	/// <returns>List of rack identifiers.</returns>
	[OperationContractAttribute()]
	[DescriptionAttribute("Gel list of available racks.")]
	[return: DescriptionAttribute("List of rack identifiers.")]
	string[] RackGetAvailable();

	/// <summary>
	/// Gel list of available racks with additional data.
	/// </summary>
	/// <returns>List of rack identifiers with additional data.</returns>
	[OperationContractAttribute()]
	[DescriptionAttribute("Gel list of available racks with additional data.")]
	[return: DescriptionAttribute("List of rack identifiers with additional data.")]
	Structure.RackDesc[] RackGetAvailableDesc();

	/// <summary>
	/// Get structure of a rack.<br/><br/>This method is for use with visualization modules.
	/// </summary>
	/// <returns>Object containing rack structure.</returns>
	[OperationContractAttribute()]
	[DescriptionAttribute("Get structure of a rack.<br/><br/>This method is for use with visualization modules.")]
	[return: DescriptionAttribute("Object containing rack structure.")]
	Structure.Rack RackGetStructure(
		[DescriptionAttribute("Rack Id.")]
		string rackId);

	/// <summary>
	/// Get vector structure of a rack.<br/><br/>This method is for use with visualization modules.
	/// </summary>
	/// <returns>Object containing rack structure.</returns>
	[OperationContractAttribute()]
	[DescriptionAttribute("Get vector structure of a rack.<br/><br/>This method is for use with visualization modules.")]
	[return: DescriptionAttribute("Object containing rack structure.")]
	Structure.VectorMap.VectorMapElement[] RackGetVectorStructure(
		[DescriptionAttribute("Rack Id.")]
		string rackId,
		[DescriptionAttribute("Vector Map Rotation.")]
		Rotation rotation = Rotation._0);

	/// <summary>
	/// Count all places inside rack.
	/// </summary>
	/// <returns>Returns amount of places inside a rack.</returns>
	[OperationContractAttribute()]
	[DescriptionAttribute("Count all places inside rack.")]
	[return: DescriptionAttribute("Returns amount of places inside a rack.")]
	int RackCountPlaces(
		[DescriptionAttribute("Rack Id.")]
		string rackId);

	/// <summary>
	/// Get movable elements position inside rack.
	/// </summary>
	/// <returns>Returns array of current movable elements in rack.</returns>
	[OperationContractAttribute()]
	[DescriptionAttribute("Get movable elements position inside rack.")]
	[return: DescriptionAttribute("Returns array of current movable elements in rack.")]
	Event.PosEvent[] RackGetElementPositions(
		[DescriptionAttribute("Rack Id.")]
		string rackId);

	/// <summary>
	/// Create temporary task and get time<br/>estimate based on real data if available,<br/> if not, estimated value is provided.
	/// </summary>
	/// <returns>Time in seconds and predicted state if available. If not then <code>null</code>.</returns>
	[OperationContractAttribute()]
	[DescriptionAttribute("Create temporary task and get time<br/>estimate based on real data if available,<br/> if not, estimated value is provided.")]
	[return: DescriptionAttribute("Time in seconds and predicted state if available. If not then <code>null</code>.")]
	TimeMatrixData MatrixTaskCreate(
		[DescriptionAttribute("Task type.")]
		TransportTaskType type,
		[DescriptionAttribute("Source address.")]
		Address source,
		[DescriptionAttribute("Destination address.")]
		Address destination,
		[DescriptionAttribute("Container to move.")]
		Transport.Container container);

	/// <summary>
	/// Get task time estimate based on real data.
	/// </summary>
	/// <returns>Time in seconds if available. If not then <code>0</code>.</returns>
	[OperationContractAttribute()]
	[DescriptionAttribute("Get task time estimate based on real data.")]
	[return: DescriptionAttribute("Time in seconds if available. If not then <code>0</code>.")]
	double MatrixTaskRealTime(
		[DescriptionAttribute("Id of task")]
		Guid id);

	/// <summary>
	/// Get planned task types for localization.
	/// </summary>
	/// <returns>List of types of tasks planned in specified point.</returns>
	[OperationContractAttribute()]
	[DescriptionAttribute("Get planned task types for localization.")]
	[return: DescriptionAttribute("List of types of tasks planned in specified point.")]
	TransportTaskType[] TaskPlannedType(
		[DescriptionAttribute("Rack Id.")]
		string rackId,
		[DescriptionAttribute("Point.")]
		string MHA,
		[DescriptionAttribute("Level on rack.")]
		int level,
		[DescriptionAttribute("Span at which container should be stored.")]
		int span,
		[DescriptionAttribute("Block in which container should be stored.")]
		string blockId);

	/// <summary>
	/// Get planned tasks for localization.
	/// </summary>
	/// <returns>List of tasks planned in specified point.</returns>
	[OperationContractAttribute()]
	[DescriptionAttribute("Get planned tasks for localization.")]
	[return: DescriptionAttribute("List of tasks planned in specified point.")]
	TransportTaskDescription[] TaskPlanned(
		[DescriptionAttribute("Rack Id.")]
		string rackId,
		[DescriptionAttribute("Point.")]
		string MHA,
		[DescriptionAttribute("Level on rack.")]
		int level,
		[DescriptionAttribute("Span at which container should be stored.")]
		int span,
		[DescriptionAttribute("Block in which container should be stored.")]
		string blockId);

	/// <summary>
	/// Get planned tasks for localization.
	/// </summary>
	/// <returns>List of tasks planned in specified point.</returns>
	[OperationContractAttribute()]
	[DescriptionAttribute("Get planned tasks for localization.")]
	[return: DescriptionAttribute("List of tasks planned in specified point.")]
	TransportTaskDescription[] TaskPlannedAll(
		[DescriptionAttribute("Rack Id.")]
		string rackId);

	/// <summary>
	/// Create tasks to move container.
	/// </summary>
	/// <returns>Ids of created tasks. If tasks were not created, the array will be empty.</returns>
	[OperationContractAttribute()]
	[DescriptionAttribute("Create tasks to move container.")]
	[return: DescriptionAttribute("Ids of created tasks. If tasks were not created, the array will be empty.")]
	Guid[] TaskCreate(
		[DescriptionAttribute("Task type.")]
		TransportTaskType type,
		[DescriptionAttribute("Source address.")]
		Address source,
		[DescriptionAttribute("Destination address.")]
		Address destination,
		[DescriptionAttribute("Container to move.")]
		Transport.Container container);

	/// <summary>
	/// Obsolete - Use TaskCreate instead. Create move container task between two MHA points.
	/// </summary>
	/// <returns>Id of created task. If task was not created, guid will be empty.</returns>
	[OperationContractAttribute()]
	[Obsolete("Use TaskCreate instead.")]
	[DescriptionAttribute("Obsolete - Use TaskCreate instead. Create move container task between two MHA points.")]
	[return: DescriptionAttribute("Id of created task. If task was not created, guid will be empty.")]
	Guid TaskMoveContainerBetweenMHA(
		[DescriptionAttribute("Rack Id.")]
		string rackId,
		[DescriptionAttribute("Source point.")]
		string sourceMHA,
		[DescriptionAttribute("Destination point.")]
		string destinationMHA,
		[DescriptionAttribute("Container to load.")]
		Transport.Container container);

	/// <summary>
	/// Obsolete - Use TaskCreate instead. Create load container task and get it's id.
	/// </summary>
	/// <returns>Id of created task. If task was not created, guid will be empty.</returns>
	[OperationContractAttribute()]
	[Obsolete("Use TaskCreate instead.")]
	[DescriptionAttribute("Obsolete - Use TaskCreate instead. Create load container task and get it's id.")]
	[return: DescriptionAttribute("Id of created task. If task was not created, guid will be empty.")]
	Guid TaskLoadContainer(
		[DescriptionAttribute("Rack Id.")]
		string rackId,
		[DescriptionAttribute("Lift Id.")]
		string liftId,
		[DescriptionAttribute("Container to load.")]
		Transport.Container container,
		[DescriptionAttribute("Level on rack.")]
		int level,
		[DescriptionAttribute("Span at which container should be stored.")]
		int span,
		[DescriptionAttribute("Block in which container should be stored.")]
		string blockId);

	/// <summary>
	/// Obsolete - Use TaskCreate instead. Create load container task and get it's id.
	/// </summary>
	/// <returns>Id of created task. If task was not created, guid will be empty.</returns>
	[OperationContractAttribute(Name = "TaskLoadContainer_SD")]
	[Obsolete("Use TaskCreate instead.")]
	[DescriptionAttribute("Obsolete - Use TaskCreate instead. Create load container task and get it's id.")]
	[return: DescriptionAttribute("Id of created task. If task was not created, guid will be empty.")]
	Guid TaskLoadContainer(
		[DescriptionAttribute("Rack Id.")]
		string rackId,
		[DescriptionAttribute("Source point.")]
		string sourceMHA,
		[DescriptionAttribute("Destination point.")]
		string destinationMHA,
		[DescriptionAttribute("Lift Id.")]
		string liftId,
		[DescriptionAttribute("Container to load.")]
		Transport.Container container,
		[DescriptionAttribute("Level on rack.")]
		int level,
		[DescriptionAttribute("Span at which container should be stored.")]
		int span,
		[DescriptionAttribute("Block in which container should be stored.")]
		string blockId);

	/// <summary>
	/// Obsolete - Use TaskCreate instead. Create load container task and get it's id.
	/// </summary>
	/// <returns>Id of created task. If task was not created, guid will be empty.</returns>
	[OperationContractAttribute(Name = "TaskLoadContainer_SDF")]
	[Obsolete("Use TaskCreate instead.")]
	[DescriptionAttribute("Obsolete - Use TaskCreate instead. Create load container task and get it's id.")]
	[return: DescriptionAttribute("Id of created task. If task was not created, guid will be empty.")]
	Guid TaskLoadContainer(
		[DescriptionAttribute("Rack Id.")]
		string rackId,
		[DescriptionAttribute("Source point.")]
		string sourceMHA,
		[DescriptionAttribute("Destination point.")]
		string destinationMHA,
		[DescriptionAttribute("Container to load.")]
		Transport.Container container,
		[DescriptionAttribute("Source Level on rack.")]
		int sourceLevel,
		[DescriptionAttribute("Source Span at which container should be stored.")]
		int sourceSpan,
		[DescriptionAttribute("Source Block in which container should be stored.")]
		string sourceBlockId,
		[DescriptionAttribute("Destination Level on rack.")]
		int destinationLevel,
		[DescriptionAttribute("Destination Span at which container should be stored.")]
		int destinationSpan,
		[DescriptionAttribute("Destination Block in which container should be stored.")]
		string destinationBlockId);

	/// <summary>
	/// Obsolete - Use TaskCreate instead. Create load container task and get it's id.
	/// </summary>
	/// <returns>Id of created tasks. If task was not created, null will be returned.</returns>
	[OperationContractAttribute(Name = "TaskLoadContainerSimple")]
	[Obsolete("Use TaskCreate instead.")]
	[DescriptionAttribute("Obsolete - Use TaskCreate instead. Create load container task and get it's id.")]
	[return: DescriptionAttribute("Id of created tasks. If task was not created, null will be returned.")]
	Guid[] TaskLoadContainer(
		[DescriptionAttribute("Rack Id.")]
		string rackId,
		[DescriptionAttribute("Lift Id.")]
		string liftId,
		[DescriptionAttribute("Container to load.")]
		Transport.Container container);

	/// <summary>
	/// Obsolete - Use TaskCreate instead. Create load container task and get it's id.
	/// </summary>
	/// <returns>Id of created tasks. If task was not created, null will be returned.</returns>
	[OperationContractAttribute(Name = "TaskLoadContainerSimple_SD")]
	[Obsolete("Use TaskCreate instead.")]
	[DescriptionAttribute("Obsolete - Use TaskCreate instead. Create load container task and get it's id.")]
	[return: DescriptionAttribute("Id of created tasks. If task was not created, null will be returned.")]
	Guid[] TaskLoadContainer(
		[DescriptionAttribute("Rack Id.")]
		string rackId,
		[DescriptionAttribute("Source point.")]
		string sourceMHA,
		[DescriptionAttribute("Destination point.")]
		string destinationMHA,
		[DescriptionAttribute("Lift Id.")]
		string liftId,
		[DescriptionAttribute("Container to load.")]
		Transport.Container container);

	/// <summary>
	/// Obsolete - Use TaskCreate instead. Create unload container task and get it's id.
	/// </summary>
	/// <returns>Id of created task. If task was not created, guid will be empty.</returns>
	[OperationContractAttribute()]
	[Obsolete("Use TaskCreate instead.")]
	[DescriptionAttribute("Obsolete - Use TaskCreate instead. Create unload container task and get it's id.")]
	[return: DescriptionAttribute("Id of created task. If task was not created, guid will be empty.")]
	Guid TaskUnLoadContainer(
		[DescriptionAttribute("Rack Id.")]
		string rackId,
		[DescriptionAttribute("Lift Id.")]
		string liftId,
		[DescriptionAttribute("Level on rack.")]
		int level,
		[DescriptionAttribute("Span at which container is stored.")]
		int span,
		[DescriptionAttribute("Block in which container is stored.")]
		string blockId);

	/// <summary>
	/// Obsolete - Use TaskCreate instead. Create unload container task and get it's id.
	/// </summary>
	/// <returns>Id of created task. If task was not created, guid will be empty.</returns>
	[OperationContractAttribute(Name = "TaskUnLoadContainer_SD")]
	[Obsolete("Use TaskCreate instead.")]
	[DescriptionAttribute("Obsolete - Use TaskCreate instead. Create unload container task and get it's id.")]
	[return: DescriptionAttribute("Id of created task. If task was not created, guid will be empty.")]
	Guid TaskUnLoadContainer(
		[DescriptionAttribute("Rack Id.")]
		string rackId,
		[DescriptionAttribute("Source point.")]
		string sourceMHA,
		[DescriptionAttribute("Destination point.")]
		string destinationMHA,
		[DescriptionAttribute("Lift Id.")]
		string liftId,
		[DescriptionAttribute("Level on rack.")]
		int level,
		[DescriptionAttribute("Span at which container is stored.")]
		int span,
		[DescriptionAttribute("Block in which container is stored.")]
		string blockId);

	/// <summary>
	/// Obsolete - Use TaskCreate instead. Create unload container task and get it's id.
	/// </summary>
	/// <returns>Id of created task. If task was not created, guid will be empty.</returns>
	[OperationContractAttribute(Name = "TaskUnLoadContainerSimple")]
	[Obsolete("Use TaskCreate instead.")]
	[DescriptionAttribute("Obsolete - Use TaskCreate instead. Create unload container task and get it's id.")]
	[return: DescriptionAttribute("Id of created task. If task was not created, guid will be empty.")]
	Guid[] TaskUnLoadContainer(
		[DescriptionAttribute("Rack Id.")]
		string rackId,
		[DescriptionAttribute("Lift Id.")]
		string liftId,
		[DescriptionAttribute("Container to unload.")]
		Transport.Container container);

	/// <summary>
	/// Obsolete - Use TaskCreate instead. Create unload container task and get it's id.
	/// </summary>
	/// <returns>Id of created task. If task was not created, guid will be empty.</returns>
	[OperationContractAttribute(Name = "TaskUnLoadContainerSimple_SD")]
	[Obsolete("Use TaskCreate instead.")]
	[DescriptionAttribute("Obsolete - Use TaskCreate instead. Create unload container task and get it's id.")]
	[return: DescriptionAttribute("Id of created task. If task was not created, guid will be empty.")]
	Guid[] TaskUnLoadContainer(
		[DescriptionAttribute("Rack Id.")]
		string rackId,
		[DescriptionAttribute("Source point.")]
		string sourceMHA,
		[DescriptionAttribute("Destination point.")]
		string destinationMHA,
		[DescriptionAttribute("Lift Id.")]
		string liftId,
		[DescriptionAttribute("Container to unload.")]
		Transport.Container container);

	/// <summary>
	/// Obsolete - Use TaskCreate instead. Create unload container task in case of full span event.
	/// </summary>
	/// <returns>Id of created task. If task was not created, guid will be empty.</returns>
	[OperationContractAttribute(Name = "TaskUnloadFromMover")]
	[Obsolete("Use TaskCreate instead.")]
	[DescriptionAttribute("Obsolete - Use TaskCreate instead. Create unload container task in case of full span event.")]
	[return: DescriptionAttribute("Id of created task. If task was not created, guid will be empty.")]
	Guid TaskUnloadFromMover(
		[DescriptionAttribute("Rack Id.")]
		string rackId,
		[DescriptionAttribute("Source mover.")]
		string moverId,
		[DescriptionAttribute("Destination point.")]
		string destinationMHA,
		[DescriptionAttribute("Lift Id.")]
		string liftId,
		[DescriptionAttribute("Container to unload.")]
		Transport.Container container);

	/// <summary>
	/// Obsolete - Use TaskCreate instead. Create move container task and get it's id.
	/// </summary>
	/// <returns>Id of created task. If task was not created, guid will be empty.</returns>
	[OperationContractAttribute()]
	[Obsolete("Use TaskCreate instead.")]
	[DescriptionAttribute("Obsolete - Use TaskCreate instead. Create move container task and get it's id.")]
	[return: DescriptionAttribute("Id of created task. If task was not created, guid will be empty.")]
	Guid TaskMoveContainer(
		[DescriptionAttribute("Rack Id.")]
		string rackId,
		[DescriptionAttribute("Rack Id. Used only for same block if block has two rails.")]
		string railId ,
		[DescriptionAttribute("Source level on rack.")]
		int sourceLevel,
		[DescriptionAttribute("Span at which container is stored.")]
		int sourceSpan,
		[DescriptionAttribute("Block in which container should is located.")]
		string sourceBlockId,
		[DescriptionAttribute("Destination level on rack.")]
		int destinationLevel,
		[DescriptionAttribute("Span at which container should be stored.")]
		int destinationSpan,
		[DescriptionAttribute("Block in which container should be stored.")]
		string destinationBlockId);

	/// <summary>
	/// Obsolete - Use TaskCreate instead. Create move container task and get it's id.
	/// </summary>
	/// <returns>Id of created task. If task was not created, guid will be empty.</returns>
	[OperationContractAttribute(Name = "TaskMoveContainer_SD")]
	[Obsolete("Use TaskCreate instead.")]
	[DescriptionAttribute("Obsolete - Use TaskCreate instead. Create move container task and get it's id.")]
	[return: DescriptionAttribute("Id of created task. If task was not created, guid will be empty.")]
	Guid TaskMoveContainer(
		[DescriptionAttribute("Rack Id.")]
		string rackId,
		[DescriptionAttribute("Source point.")]
		string sourceMHA,
		[DescriptionAttribute("Destination point.")]
		string destinationMHA,
		[DescriptionAttribute("Rail Id. Used only for same block if block has two rails.")]
		string railId,
		[DescriptionAttribute("Source level on rack.")]
		int sourceLevel,
		[DescriptionAttribute("Span at which container is stored.")]
		int sourceSpan,
		[DescriptionAttribute("Block in which container should is located.")]
		string sourceBlockId,
		[DescriptionAttribute("Destination level on rack.")]
		int destinationLevel,
		[DescriptionAttribute("Span at which container should be stored.")]
		int destinationSpan,
		[DescriptionAttribute("Block in which container should be stored.")]
		string destinationBlockId);

	/// <summary>
	/// Obsolete - Use TaskCreate instead. Create move container task and get it's id.
	/// </summary>
	/// <returns>Id of created task. If task was not created, guid will be empty.</returns>
	[OperationContractAttribute(Name = "TaskMoveContainerSimple")]
	[Obsolete("Use TaskCreate instead.")]
	[DescriptionAttribute("Obsolete - Use TaskCreate instead. Create move container task and get it's id.")]
	[return: DescriptionAttribute("Id of created task. If task was not created, guid will be empty.")]
	Guid TaskMoveContainer(
		[DescriptionAttribute("Rack Id.")]
		string rackId,
		[DescriptionAttribute("Rack Id. Used only for same block if block has two rails.")]
		string railId,
		[DescriptionAttribute("Container to move.")]
		Transport.Container container,
		[DescriptionAttribute("Destination level on rack.")]
		int destinationLevel,
		[DescriptionAttribute("Span at which container should be stored.")]
		int destinationSpan,
		[DescriptionAttribute("Side on which container should be located.")]
		string destinationBlockId);

	/// <summary>
	/// Obsolete - Use TaskCreate instead. Create move container task and get it's id.
	/// </summary>
	/// <returns>Id of created task. If task was not created, guid will be empty.</returns>
	[OperationContractAttribute(Name = "TaskMoveContainerSimple_SD")]
	[Obsolete("Use TaskCreate instead.")]
	[DescriptionAttribute("Obsolete - Use TaskCreate instead. Create move container task and get it's id.")]
	[return: DescriptionAttribute("Id of created task. If task was not created, guid will be empty.")]
	Guid TaskMoveContainer(
		[DescriptionAttribute("Rack Id.")]
		string rackId,
		[DescriptionAttribute("Source point.")]
		string sourceMHA,
		[DescriptionAttribute("Destination point.")]
		string destinationMHA,
		[DescriptionAttribute("Rack Id. Used only for same block if block has two rails.")]
		string railId,
		[DescriptionAttribute("Id of container to move.")]
		Transport.Container container,
		[DescriptionAttribute("Destination level on rack.")]
		int destinationLevel,
		[DescriptionAttribute("Span at which container should be stored.")]
		int destinationSpan,
		[DescriptionAttribute("Side on which container should be located.")]
		string destinationBlockId);

	/// <summary>
	/// Create reorganize tasks and get it's ids.
	/// </summary>
	/// <returns>Ids of created tasks. If task was not created, null or empty.</returns>
	[OperationContractAttribute()]
	[DescriptionAttribute("Create reorganize tasks and get it's ids.")]
	[return: DescriptionAttribute("Ids of created tasks. If task was not created, null or empty.")]
	Guid[] TaskReorganizeRack(
		[DescriptionAttribute("Rack Id.")]
		string rackId,
		[DescriptionAttribute("Rack Id. Used only for same block if block has two rails.")]
		string railId);

	/// <summary>
	/// Get full task description.
	/// </summary>
	/// <returns>Object containing all data about task.</returns>
	[OperationContractAttribute()]
	[DescriptionAttribute("Get full task description.")]
	[return: DescriptionAttribute("Object containing all data about task.")]
	TransportTaskDescription TaskGetDescription(
		[DescriptionAttribute("Id of task")]
		Guid id);

	/// <summary>
	/// Get task state.
	/// </summary>
	/// <returns>Task status.</returns>
	[OperationContractAttribute()]
	[DescriptionAttribute("Get task state.")]
	[return: DescriptionAttribute("Task status.")]
	TransportTaskState TaskGetState(
		[DescriptionAttribute("Id of task")]
		Guid id);

	/// <summary>
	/// Cancel task.
	/// </summary>
	/// <returns>Return <code>true</code> if task can and was canceled.</returns>
	[OperationContractAttribute()]
	[DescriptionAttribute("Cancel task.")]
	[return: DescriptionAttribute("Return <code>true</code> if task can and was canceled.")]
	bool TaskCancel(
		[DescriptionAttribute("Id of task")]
		Guid id,
		[DescriptionAttribute("Do all it takes to cancel task from WCS perespective. Use with caution!!!")]
		bool force = false);

	/// <summary>
	/// Allows to alter container code in task object.
	/// </summary>
	/// <returns>Return <code>true</code> if task was altered.</returns>
	[OperationContractAttribute()]
	[DescriptionAttribute("Allows to alter container code in task object.")]
	[return: DescriptionAttribute("Return <code>true</code> if task was altered.")]
	bool TaskUpdateContainerCode(
		[DescriptionAttribute("Id of task")]
		Guid id,
		[DescriptionAttribute("Container code assigned to task")]
		string code);

	/// <summary>
	/// Get's current API version to allow clients to check if they are compatible.
	/// </summary>
	/// <returns>Numeric API version.</returns>
	[OperationContractAttribute()]
	[DescriptionAttribute("Get's current API version to allow clients to check if they are compatible.")]
	[return: DescriptionAttribute("Numeric API version.")]
	int ApiVersion();

	/// <summary>
	/// Get state of movers.
	/// </summary>
	/// <returns>List of movers and it's states at this moment.</returns>
	[OperationContractAttribute()]
	[DescriptionAttribute("Get state of movers.")]
	[return: DescriptionAttribute("List of movers and it's states at this moment.")]
	Elements.MoverActivity[] MaintenanceMoversState(
		[DescriptionAttribute("Rack Id.")]
		string rackId);

	/// <summary>
	/// Enable disable rack element.
	/// </summary>
	/// <returns>True if element was found and modified.</returns>
	[OperationContractAttribute()]
	[DescriptionAttribute("Enable disable rack element.")]
	[return: DescriptionAttribute("True if element was found and modified.")]
	bool MaintenanceEnable(
		[DescriptionAttribute("Enable or disable element in rack.")]
		bool enabled,
		[DescriptionAttribute("Rack Id.")]
		string rackId,
		[DescriptionAttribute("Block Id in a rack.")]
		string? blockId = null,
		[DescriptionAttribute("Level in a block.")]
		int? level = null,
		[DescriptionAttribute("Span on level.")]
		int? span = null,
		bool sendEvent = true);

	/// <summary>
	/// Enable disable rack structure element.
	/// </summary>
	/// <returns>True if element was found and modified.</returns>
	[OperationContractAttribute()]
	[DescriptionAttribute("Enable disable rack structure element.")]
	[return: DescriptionAttribute("True if element was found and modified.")]
	bool MaintenanceEnableStruct(
		[DescriptionAttribute("Enable or disable element in rack.")]
		bool enabled,
		[DescriptionAttribute("Rack Id.")]
		string rackId,
		[DescriptionAttribute("Rail Id in a rack.")]
		string? railId = null,
		[DescriptionAttribute("Lift or mover on a rail.")]
		string? mha = null,
		bool sendEvent = true);

	/// <summary>
	/// Adds a container directly to a stored cell without creating a transport task. The cell is
	/// addressed by the same level, span, position and block values that StateIsEmpty takes. Here
	/// blockId comes after position, while StateGetContainerId takes blockId before position, so
	/// positional callers must follow each signature as declared. The force flag has no default
	/// here, unlike the force flags on the state-import and cancel operations, so every caller has
	/// to pass it explicitly. The result is a bool, and the contract gives no further detail about
	/// what a false result means. Parameter names form the wire contract, so renaming them affects
	/// existing clients.
	/// </summary>
	[OperationContractAttribute()]
	bool AdministrativeAddContainer(
		string rackId,
		int level,
		int span,
		int position,
		string blockId,
		Transport.Container container,
		bool force);

	/// <summary>
	/// Replaces the container data stored at the given cell. It uses the same address shape and
	/// parameter order as AdministrativeAddContainer, so both calls can be built from one set of
	/// values. The force flag is again required, with no default. This operation and its neighbours
	/// carry no DescriptionAttribute, so generated documentation lists them without text.
	/// </summary>
	[OperationContractAttribute()]
	bool AdministrativeEditContainer(
		string rackId,
		int level,
		int span,
		int position,
		string blockId,
		Transport.Container container,
		bool force);

	/// <summary>
	/// Removes the container stored at the given cell. It takes the same address and force
	/// arguments as the add and edit operations, but no container argument. Position is given
	/// explicitly here. StateGetContainerId has a separate overload that looks up the container by
	/// rail instead of by position, but this operation has no such variant.
	/// </summary>
	[OperationContractAttribute()]
	bool AdministrativeRemoveContainer(
		string rackId,
		int level,
		int span,
		int position,
		string blockId,
		bool force);
}
