using System.ServiceModel;
using System;
using System.ComponentModel;

namespace SymeRo.AutoMAG.API;

using SymeRo.AutoMAG.API.Enums;
using SymeRo.AutoMAG.API.Types;
using Structure = SymeRo.AutoMAG.API.Types.Structure;
using Transport = SymeRo.AutoMAG.API.Types.Transport;

/// <summary>
/// API providing convinient way to manage AutoMAG racks witch state sanity checks.
/// </summary>
public partial interface IAutoMAG : IDisposable
{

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
	TransportTaskDescription[] TaskPlannedAll(
		[DescriptionAttribute("Rack Id.")]
		string rackId);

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
}
