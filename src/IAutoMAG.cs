/*
 * Defines a WCF service contract that a client uses to query and change the stored state of
 * automated storage racks, to plan and track container transport tasks, and to read rack
 * structure, events, traces and maintenance switches. Query operations that take a nullable
 * predicted Guid share one rule: null reads the current state, and an empty Guid reads the state
 * predicted after all pending tasks. Overloads that share a C# name are given distinct wire names
 * through OperationContract(Name = ...), because a WCF contract needs a unique name for each
 * operation. Operations that change state or configuration carry RequiresPermission or
 * RequiresAuthentication markers. Read-only queries carry neither.
 */
using System;
using System.ComponentModel;
using System.ServiceModel;
using SymeRo.AutoMAG.API.Attributes;
using SymeRo.AutoMAG.API.Enums;
using SymeRo.AutoMAG.API.Types;
using SymeRo.AutoMAG.API.Types.Elements;
using SymeRo.AutoMAG.API.Types.Event;
using SymeRo.AutoMAG.API.Types.Structure;
using SymeRo.AutoMAG.API.Types.Structure.VectorMap;
using SymeRo.AutoMAG.API.Types.Transport;
// Operations carry the wire container; reorganization keeps the state container its repository stores.
using Container = SymeRo.AutoMAG.API.Types.Transport.Container;

namespace SymeRo.AutoMAG.API
{
    /// <summary>
    /// API providing convinient way to manage AutoMAG racks witch state sanity checks.
    /// </summary>
    [ServiceContract(Name = "automag.json")]
    [Description("API providing convinient way to manage AutoMAG racks witch state sanity checks.")]
    public partial interface IAutoMAG : IDisposable
    {
        /// <summary>
        /// Check if container can be picked up from rack.
        /// </summary>
        /// <param name="rackId">Rack Id.</param>
        /// <param name="railId">Rail Id.</param>
        /// <param name="level">Level on rack.</param>
        /// <param name="span">Span at which container is stored.</param>
        /// <param name="blockId">Block in which container is located.</param>
        /// <param name="position">Position of container inside of bin. If 0 or null check first stored (max position).</param>
        /// <param name="predicted">Predicted state after task. If null current state is considered if empty predicted state after all tasks.</param>
        /// <returns>Return <code>true</code> if container can be picked up.</returns>
        [OperationContract]
        [Description("Check if container can be picked up from rack.")]
        [return: Description("Return <code>true</code> if container can be picked up.")]
        bool StateCanGet(
            [Description("Rack Id.")] string rackId,
            [Description("Rail Id.")] string railId,
            [Description("Level on rack.")] int level,
            [Description("Span at which container is stored.")] int span,
            [Description("Block in which container is located.")] string blockId,
            [Description("Position of container inside of bin. If 0 or null check first stored (max position).")] int? position,
            [Description("Predicted state after task. If null current state is considered if empty predicted state after all tasks.")] Guid? predicted
        );

        /// <summary>
        /// Check if cell in rack is empty or not.
        /// </summary>
        /// <param name="rackId">Rack Id.</param>
        /// <param name="level">Level on rack.</param>
        /// <param name="span">Span at which container should be stored.</param>
        /// <param name="position">Position of container inside of bin.</param>
        /// <param name="blockId">Block in which container should be located.</param>
        /// <param name="predicted">Predicted state after task. If null current state is considered if empty predicted state after all tasks.</param>
        /// <returns>Return <code>true</code> if cell is empty.</returns>
        [OperationContract]
        [Description("Check if cell in rack is empty or not.")]
        [return: Description("Return <code>true</code> if cell is empty.")]
        bool StateIsEmpty(
            [Description("Rack Id.")] string rackId,
            [Description("Level on rack.")] int level,
            [Description("Span at which container should be stored.")] int span,
            [Description("Position of container inside of bin.")] int position,
            [Description("Block in which container should be located.")] string blockId,
            [Description("Predicted state after task. If null current state is considered if empty predicted state after all tasks.")] Guid? predicted
        );

        /// <summary>
        /// Get container id at provided location.
        /// </summary>
        /// <param name="rackId">Rack Id.</param>
        /// <param name="level">Level on rack.</param>
        /// <param name="span">Span at which container is stored.</param>
        /// <param name="blockId">Block in which container is located.</param>
        /// <param name="railId">Rail from which to look for container.</param>
        /// <param name="predicted">Predicted state after task. If null current state is considered if empty predicted state after all tasks.</param>
        /// <returns>Return container.</returns>
        [OperationContract]
        [Description("Get container id at provided location.")]
        [return: Description("Return container.")]
        Container StateGetContainerId(
            [Description("Rack Id.")] string rackId,
            [Description("Level on rack.")] int level,
            [Description("Span at which container is stored.")] int span,
            [Description("Block in which container is located.")] string blockId,
            [Description("Rail from which to look for container.")] string railId,
            [Description("Predicted state after task. If null current state is considered if empty predicted state after all tasks.")] Guid? predicted
        );

        /// <summary>
        /// Check if container is available on rack.
        /// </summary>
        /// <param name="rackId">Rack Id.</param>
        /// <param name="contentId">Id of container.</param>
        /// <param name="predicted">Predicted state after task. If null current state is considered if empty predicted state after all tasks.</param>
        /// <returns>Return <code>true</code> if at lest one container with provided id is stored on rack.</returns>
        [OperationContract]
        [Description("Check if container is available on rack.")]
        [return: Description("Return <code>true</code> if at lest one container with provided id is stored on rack.")]
        bool StateIsInStock(
            [Description("Rack Id.")] string rackId,
            [Description("Id of container.")] string contentId,
            [Description("Predicted state after task. If null current state is considered if empty predicted state after all tasks.")] Guid? predicted
        );

        /// <summary>
        /// Allows to import rack state into API.<br/><br/>
        /// <b>Do not use in production environment unless necessary. This</b><br/>
        /// <b>will replace current rack state if there are no tasks pending.</b>
        /// </summary>
        /// <param name="rackId">Rack Id.</param>
        /// <param name="content">New rack content.</param>
        /// <param name="force">Force change.</param>
        /// <returns>Returns <code>true</code> if operation was successful.</returns>
        [RequiresPermission("admin.system")]
        [OperationContract]
        [Description("Allows to import rack state into API.<br/><br/>\n<b>Do not use in production environment unless necessary. This</b><br/><b>\nwill replace current rack state if there are no tasks pending.</b>")]
        [return: Description("Returns <code>true</code> if operation was successful.")]
        bool StateImportContent(
            [Description("Rack Id.")] string rackId,
            [Description("New rack content.")] RackContent[] content,
            [Description("Force change.")] bool force = false
        );

        /// <summary>
        /// Count all free places inside rack.
        /// </summary>
        /// <param name="rackId">Rack Id.</param>
        /// <param name="predicted">Predicted state after task. If null current state is considered if empty predicted state after all tasks.</param>
        /// <returns>Returns amount of occupied places inside a rack.</returns>
        [OperationContract]
        [Description("Count all free places inside rack.")]
        [return: Description("Returns amount of occupied places inside a rack.")]
        int StateCountOccupiedPlaces(
            [Description("Rack Id.")] string rackId,
            [Description("Predicted state after task. If null current state is considered if empty predicted state after all tasks.")] Guid? predicted
        );

        /// <summary>
        /// Rebuild rack state based on rack manufacturer API.
        /// </summary>
        /// <returns>Returns state from external rack manufacturwer API. Returns null if not supported</returns>
        /// <param name="rackId">Rack Id.</param>
        [RequiresPermission("wcs.state.rebuild")]
        [OperationContract]
        [Description("Rebuild rack state based on rack manufacturer API.")]
        [return: Description("Returns state from external rack manufacturwer API. Returns null if not supported")]
        RackContent[] StateRebuild(
            [Description("Rack Id.")] string rackId
        );


        /// <summary>
        /// Records an event against a rack and rail and returns its Guid. Unlike most neighbouring
        /// operations, it carries no summary and no Description attributes on type, incoming, the
        /// task id or the value slots. The contract does not say what the five IntValue and five
        /// StringValue slots hold, so the caller and the implementation must agree on their meaning
        /// for each event type. AutoMAG_Task_Id is a non-nullable long whose default is 0, while
        /// every value slot is nullable with a default of null. A C# default only helps callers
        /// that compile against this interface; it is not a guarantee for clients that see only the
        /// WCF metadata.
        /// </summary>
        [RequiresPermission("wcs.events.create")]
        [OperationContract]
        Guid EventCreate(
            [Description("Rack Id.")] string rackId,
            [Description("Rail Id.")] string railId,
            int type,
            bool incoming = false,
            long AutoMAG_Task_Id = 0,
            int? IntValue1 = null,
            int? IntValue2 = null,
            int? IntValue3 = null,
            int? IntValue4 = null,
            int? IntValue5 = null,
            string StringValue1 = null,
            string StringValue2 = null,
            string StringValue3 = null,
            string StringValue4 = null,
            string StringValue5 = null
        );

        /// <summary>
        /// Enable emulator for test environment.
        /// </summary>
        /// <returns>True if emulator enabled.</returns>
        [OperationContract]
        [Description("Enable emulator for test environment.")]
        bool EmulatorEnabled();

        /// <summary>
        /// Gel list of available racks.
        /// </summary>
        /// <returns>List of rack identifiers.</returns>
        [OperationContract]
        [Description("Gel list of available racks.")]
        [return: Description("List of rack identifiers.")]
        string[] RackGetAvailable();

        /// <summary>
        /// Check whether the emulator is enabled for a rack.
        /// </summary>
        /// <param name="rackId">Rack Id.</param>
        /// <returns>True when the emulator is running and enabled for the rack.</returns>
        [OperationContract]
        [Description("Check whether the emulator is enabled for a rack.")]
        [return: Description("True when the emulator is running and enabled for the rack.")]
        bool RackEmulatorEnabled(
            [Description("Rack Id.")] string rackId
        );

        /// <summary>
        /// Gel list of available racks with additional data.
        /// </summary>
        /// <returns>List of rack identifiers with additional data.</returns>
        [OperationContract]
        [Description("Gel list of available racks with additional data.")]
        [return: Description("List of rack identifiers with additional data.")]
        RackDesc[] RackGetAvailableDesc();

        /// <summary>
        /// Get vector structure of a rack.<br/><br/>This method is for use with visualization modules.
        /// </summary>
        /// <param name="rackId">Rack Id.</param>
        /// <param name="rotation">Vector Map Rotation.</param>
        /// <returns>Object containing rack structure.</returns>
        [OperationContract]
        [Description("Get vector structure of a rack.<br/><br/>This method is for use with visualization modules.")]
        [return: Description("Object containing rack structure.")]
        VectorMapElement[] RackGetVectorStructure(
            [Description("Rack Id.")] string rackId,
            [Description("Vector Map Rotation.")] Rotation rotation = Rotation._0
        );

        /// <summary>
        /// Get movable elements position inside rack.
        /// </summary>
        /// <param name="rackId">Rack Id.</param>
        /// <returns>Returns array of current movable elements in rack.</returns>
        [OperationContract]
        [Description("Get movable elements position inside rack.")]
        [return: Description("Returns array of current movable elements in rack.")]
        PosEvent[] RackGetElementPositions(
            [Description("Rack Id.")] string rackId
        );

        /// <summary>
        /// Get reorganize block for rack address.
        /// </summary>
        /// <param name="address">Rack address.</param>
        /// <returns>Reorganize block registered for address, or null if address is not blocked.</returns>
        [OperationContract]
        [Description("Get reorganize block for rack address.")]
        [return: Description("Reorganize block registered for address, or null if address is not blocked.")]
        ReorganizeBlock RackGetReorganizeAddress(
            [Description("Rack address.")] Address address
        );

        /// <summary>
        /// Get all rack addresses marked for reorganization.
        /// </summary>
        /// <returns>List of reorganize blocks.</returns>
        [OperationContract]
        [Description("Get all rack addresses marked for reorganization.")]
        [return: Description("List of reorganize blocks.")]
        ReorganizeBlock[] RackGetReorganizeAddresses();

        /// <summary>
        /// Mark rack address for reorganization.
        /// </summary>
        /// <param name="address">Rack address.</param>
        /// <param name="container">Optional container associated with the reorganization block.</param>
        /// <param name="otherLevels">Number of related levels to include.</param>
        /// <returns>True if address was marked.</returns>
        [RequiresPermission("wcs.reorganization.mark")]
        [OperationContract]
        [Description("Mark rack address for reorganization.")]
        [return: Description("True if address was marked.")]
        bool RackAddReorganizeAddress(
            [Description("Rack address.")] Address address,
            [Description("Optional container associated with the reorganization block.")] Types.Container container = null,
            [Description("Number of related levels to include.")] int otherLevels = 1
        );

        /// <summary>
        /// Remove rack address from reorganization list.
        /// </summary>
        /// <param name="address">Rack address.</param>
        /// <returns>True if address was removed or was not present.</returns>
        [RequiresPermission("wcs.reorganization.mark")]
        [OperationContract]
        [Description("Remove rack address from reorganization list.")]
        [return: Description("True if address was removed or was not present.")]
        bool RackRemoveReorganizeAddress(
            [Description("Rack address.")] Address address
        );

        /// <summary>
        /// Get task time estimate based on real data.
        /// </summary>
        /// <param name="id">Id of task</param>
        /// <returns>Time in seconds if available. If not then <code>0</code>.</returns>
        [OperationContract]
        [Description("Get task time estimate based on real data.")]
        [return: Description("Time in seconds if available. If not then <code>0</code>.")]
        double MatrixTaskRealTime(
            [Description("Id of task")] Guid id
        );

        /// <summary>
        /// Get planned tasks for localization.
        /// </summary>
        /// <param name="rackId">Rack Id.</param>
        /// <param name="MHA">Point.</param>
        /// <param name="level">Level on rack.</param>
        /// <param name="span">Span at which container should be stored.</param>
        /// <param name="blockId">Block in which container should be stored.</param>
        /// <returns>List of tasks planned in specified point.</returns>
        [OperationContract]
        [Description("Get planned tasks for localization.")]
        [return: Description("List of tasks planned in specified point.")]
        TransportTaskDescription[] TaskPlanned(
            [Description("Rack Id.")] string rackId,
            [Description("Point.")] string MHA,
            [Description("Level on rack.")] int level,
            [Description("Span at which container should be stored.")] int span,
            [Description("Block in which container should be stored.")] string blockId
        );

        /// <summary>
        /// Get the latest confirmed completed task involving the specified rack, rail, and mover.
        /// </summary>
        /// <param name="rackId">Rack Id.</param>
        /// <param name="railId">Rail Id.</param>
        /// <param name="moverId">Mover Id.</param>
        /// <returns>Latest matching task or null.</returns>
        [OperationContract]
        [Description("Get the latest confirmed completed task involving the specified rack, rail, and mover.")]
        [return: Description("Latest matching task or null.")]
        TransportTaskDescription TaskLastCompletedForMover(
            [Description("Rack Id.")] string rackId,
            [Description("Rail Id.")] string railId,
            [Description("Mover Id.")] string moverId
        );

        /// <summary>
        /// Check whether the rack has a finished task that has not been confirmed yet.
        /// </summary>
        /// <param name="rackId">Rack Id.</param>
        /// <returns>True when at least one finished but not confirmed task exists for the rack.</returns>
        [OperationContract]
        [Description("Check whether the rack has a finished task that has not been confirmed yet.")]
        [return: Description("True when at least one finished but not confirmed task exists for the rack.")]
        bool TaskExistFinishedButNotConfirmed(
            [Description("Rack Id.")] string rackId
        );

        /// <summary>
        /// Get all transport tasks with optional date range and archive inclusion.
        /// </summary>
        /// <param name="rackId">Rack Id. If null, tasks from all racks are returned.</param>
        /// <param name="dateFrom">Filter by task creation date from this value.</param>
        /// <param name="dateTo">Filter by task creation date up to this value.</param>
        /// <param name="includeArch">Include archived tasks.</param>
        /// <param name="page">Page number for historical tasks view.</param>
        /// <param name="pageSize">Page size for historical tasks view.</param>
        /// <param name="sortColumn">Sort column for historical tasks view.</param>
        /// <param name="sortDirection">Sort direction for historical tasks view.</param>
        /// <returns>List of all transport tasks matching provided filters.</returns>
        [OperationContract]
        [Description("Get all transport tasks with optional date range and archive inclusion.")]
        [return: Description("List of all transport tasks matching provided filters.")]
        TransportTaskDescription[] TaskGetAll(
            [Description("Rack Id. If null, tasks from all racks are returned.")] string rackId,
            [Description("Filter by task creation date from this value.")] DateTime? dateFrom,
            [Description("Filter by task creation date up to this value.")] DateTime? dateTo,
            [Description("Include archived tasks.")] bool includeArch = false,
            [Description("Page number for historical tasks view.")] int page = 1,
            [Description("Page size for historical tasks view.")] int pageSize = 100,
            [Description("Sort column for historical tasks view.")] string sortColumn = "created",
            [Description("Sort direction for historical tasks view.")] string sortDirection = "desc"
        );

        /// <summary>
        /// Get count of all transport tasks matching provided filters.
        /// </summary>
        /// <param name="rackId">Rack Id. If null, tasks from all racks are returned.</param>
        /// <param name="dateFrom">Filter by task creation date from this value.</param>
        /// <param name="dateTo">Filter by task creation date up to this value.</param>
        /// <param name="includeArch">Include archived tasks.</param>
        /// <returns>Total number of transport tasks matching provided filters.</returns>
        [OperationContract]
        [Description("Get count of all transport tasks matching provided filters.")]
        [return: Description("Total number of transport tasks matching provided filters.")]
        int TaskGetAllCount(
            [Description("Rack Id. If null, tasks from all racks are returned.")] string rackId,
            [Description("Filter by task creation date from this value.")] DateTime? dateFrom,
            [Description("Filter by task creation date up to this value.")] DateTime? dateTo,
            [Description("Include archived tasks.")] bool includeArch = false
        );

        /// <summary>
        /// Create tasks to move container.
        /// </summary>
        /// <param name="type">Task type.</param>
        /// <param name="source">Source address.</param>
        /// <param name="destination">Destination address.</param>
        /// <param name="container">Container to move.</param>
        /// <returns>Ids of created tasks. If tasks were not created, the array will be empty.</returns>
        [RequiresAuthentication]
        [OperationContract]
        [Description("Create tasks to move container.")]
        [return: Description("Ids of created tasks. If tasks were not created, the array will be empty.")]
        Guid[] TaskCreate(
            [Description("Task type.")] TransportTaskType type,
            [Description("Source address.")] Address source,
            [Description("Destination address.")] Address destination,
            [Description("Container to move.")] Container container
        );

        /// <summary>
        /// Obsolete - Use TaskCreate instead. Create move container task between two MHA points.
        /// </summary>
        /// <param name="rackId">Rack Id.</param>
        /// <param name="sourceMHA">Source point.</param>
        /// <param name="destinationMHA">Destination point.</param>
        /// <param name="container">Container to load.</param>
        /// <returns>Id of created task. If task was not created, guid will be empty.</returns>
        [OperationContract]
        [Obsolete("Use TaskCreate instead.")]
        [Description("Obsolete - Use TaskCreate instead. Create move container task between two MHA points.")]
        [RequiresAuthentication]
        [return: Description("Id of created task. If task was not created, guid will be empty.")]
        Guid TaskMoveContainerBetweenMHA(
            [Description("Rack Id.")] string rackId,
            [Description("Source point.")] string sourceMHA,
            [Description("Destination point.")] string destinationMHA,
            [Description("Container to load.")] Container container
        );

        /// <summary>
        /// Obsolete - Use TaskCreate instead. Create load container task and get it's id.
        /// </summary>
        /// <param name="rackId">Rack Id.</param>
        /// <param name="sourceMHA">Source point.</param>
        /// <param name="destinationMHA">Destination point.</param>
        /// <param name="container">Container to load.</param>
        /// <param name="sourceLevel">Source Level on rack.</param>
        /// <param name="sourceSpan">Source Span at which container should be stored.</param>
        /// <param name="sourceBlockId">Source Block in which container should be stored.</param>
        /// <param name="destinationLevel">Destination Level on rack.</param>
        /// <param name="destinationSpan">Destination Span at which container should be stored.</param>
        /// <param name="destinationBlockId">Destination Block in which container should be stored.</param>
        /// <returns>Id of created task. If task was not created, guid will be empty.</returns>
        [OperationContract(Name = "TaskLoadContainer_SDF")]
        [Obsolete("Use TaskCreate instead.")]
        [Description("Obsolete - Use TaskCreate instead. Create load container task and get it's id.")]
        [RequiresAuthentication]
        [return: Description("Id of created task. If task was not created, guid will be empty.")]
        Guid TaskLoadContainer(
            [Description("Rack Id.")] string rackId,
            [Description("Source point.")] string sourceMHA,
            [Description("Destination point.")] string destinationMHA,
            [Description("Container to load.")] Container container,
            [Description("Source Level on rack.")] int sourceLevel,
            [Description("Source Span at which container should be stored.")] int sourceSpan,
            [Description("Source Block in which container should be stored.")] string sourceBlockId,
            [Description("Destination Level on rack.")] int destinationLevel,
            [Description("Destination Span at which container should be stored.")] int destinationSpan,
            [Description("Destination Block in which container should be stored.")] string destinationBlockId
        );

        /// <summary>
        /// Obsolete - Use TaskCreate instead. Create load container task and get it's id.
        /// </summary>
        /// <param name="rackId">Rack Id.</param>
        /// <param name="sourceMHA">Source point.</param>
        /// <param name="destinationMHA">Destination point.</param>
        /// <param name="liftId">Lift Id.</param>
        /// <param name="container">Container to load.</param>
        /// <returns>Id of created tasks. If task was not created, null will be returned.</returns>
        [OperationContract(Name = "TaskLoadContainerSimple_SD")]
        [Obsolete("Use TaskCreate instead.")]
        [Description("Obsolete - Use TaskCreate instead. Create load container task and get it's id.")]
        [RequiresAuthentication]
        [return: Description("Id of created tasks. If task was not created, null will be returned.")]
        Guid[] TaskLoadContainer(
            [Description("Rack Id.")] string rackId,
            [Description("Source point.")] string sourceMHA,
            [Description("Destination point.")] string destinationMHA,

            [Description("Lift Id.")] string liftId,
            [Description("Container to load.")] Container container
        );

        /// <summary>
        /// Obsolete - Use TaskCreate instead. Create unload container task and get it's id.
        /// </summary>
        /// <param name="rackId">Rack Id.</param>
        /// <param name="sourceMHA">Source point.</param>
        /// <param name="destinationMHA">Destination point.</param>
        /// <param name="liftId">Lift Id.</param>
        /// <param name="level">Level on rack.</param>
        /// <param name="span">Span at which container is stored.</param>
        /// <param name="blockId">Block in which container is stored.</param>
        /// <returns>Id of created task. If task was not created, guid will be empty.</returns>
        [OperationContract(Name = "TaskUnLoadContainer_SD")]
        [Obsolete("Use TaskCreate instead.")]
        [Description("Obsolete - Use TaskCreate instead. Create unload container task and get it's id.")]
        [RequiresAuthentication]
        [return: Description("Id of created task. If task was not created, guid will be empty.")]
        Guid TaskUnLoadContainer(
            [Description("Rack Id.")] string rackId,
            [Description("Source point.")] string sourceMHA,
            [Description("Destination point.")] string destinationMHA,

            [Description("Lift Id.")] string liftId,
            [Description("Level on rack.")] int level,
            [Description("Span at which container is stored.")] int span,
            [Description("Block in which container is stored.")] string blockId
        );

        /// <summary>
        /// Obsolete - Use TaskCreate instead. Create unload container task and get it's id.
        /// </summary>
        /// <param name="rackId">Rack Id.</param>
        /// <param name="liftId">Lift Id.</param>
        /// <param name="container">Container to unload.</param>
        /// <returns>Id of created task. If task was not created, guid will be empty.</returns>
        [OperationContract(Name = "TaskUnLoadContainerSimple")]
        [Obsolete("Use TaskCreate instead.")]
        [Description("Obsolete - Use TaskCreate instead. Create unload container task and get it's id.")]
        [RequiresAuthentication]
        [return: Description("Id of created task. If task was not created, guid will be empty.")]
        Guid[] TaskUnLoadContainer(
            [Description("Rack Id.")] string rackId,
            [Description("Lift Id.")] string liftId,
            [Description("Container to unload.")] Container container
        );

        /// <summary>
        /// Obsolete - Use TaskCreate instead. Create unload container task and get it's id.
        /// </summary>
        /// <param name="rackId">Rack Id.</param>
        /// <param name="sourceMHA">Source point.</param>
        /// <param name="destinationMHA">Destination point.</param>
        /// <param name="liftId">Lift Id.</param>
        /// <param name="container">Container to unload.</param>
        /// <returns>Id of created task. If task was not created, guid will be empty.</returns>
        [OperationContract(Name = "TaskUnLoadContainerSimple_SD")]
        [Obsolete("Use TaskCreate instead.")]
        [Description("Obsolete - Use TaskCreate instead. Create unload container task and get it's id.")]
        [RequiresAuthentication]
        [return: Description("Id of created task. If task was not created, guid will be empty.")]
        Guid[] TaskUnLoadContainer(
            [Description("Rack Id.")] string rackId,
            [Description("Source point.")] string sourceMHA,
            [Description("Destination point.")] string destinationMHA,

            [Description("Lift Id.")] string liftId,
            [Description("Container to unload.")] Container container
        );

        /// <summary>
        /// Obsolete - Use TaskCreate instead. Create move container task and get it's id.
        /// </summary>
        /// <param name="rackId">Rack Id.</param>
        /// <param name="railId">Rack Id. Used only for same block if block has two rails.</param>
        /// <param name="sourceLevel">Source level on rack.</param>
        /// <param name="sourceSpan">Span at which container is stored.</param>
        /// <param name="sourceBlockId">Block in which container should is located.</param>
        /// <param name="destinationLevel">Destination level on rack.</param>
        /// <param name="destinationSpan">Span at which container should be stored.</param>
        /// <param name="destinationBlockId">Block in which container should be stored.</param>
        /// <returns>Id of created task. If task was not created, guid will be empty.</returns>
        [OperationContract]
        [Obsolete("Use TaskCreate instead.")]
        [Description("Obsolete - Use TaskCreate instead. Create move container task and get it's id.")]
        [RequiresAuthentication]
        [return: Description("Id of created task. If task was not created, guid will be empty.")]
        Guid TaskMoveContainer(
            [Description("Rack Id.")] string rackId,
            [Description("Rack Id. Used only for same block if block has two rails.")] string railId,
            [Description("Source level on rack.")] int sourceLevel,
            [Description("Span at which container is stored.")] int sourceSpan,
            [Description("Block in which container should is located.")] string sourceBlockId,
            [Description("Destination level on rack.")] int destinationLevel,
            [Description("Span at which container should be stored.")] int destinationSpan,
            [Description("Block in which container should be stored.")] string destinationBlockId
        );

        /// <summary>
        /// Obsolete - Use TaskCreate instead. Create move container task and get it's id.
        /// </summary>
        /// <param name="rackId">Rack Id.</param>
        /// <param name="sourceMHA">Source point.</param>
        /// <param name="destinationMHA">Destination point.</param>
        /// <param name="railId">Rack Id. Used only for same block if block has two rails.</param>
        /// <param name="container">Id of container to move.</param>
        /// <param name="destinationLevel">Destination level on rack.</param>
        /// <param name="destinationSpan">Span at which container should be stored.</param>
        /// <param name="destinationBlockId">Side on which container should be located.</param>
        /// <returns>Id of created task. If task was not created, guid will be empty.</returns>
        [OperationContract(Name = "TaskMoveContainerSimple_SD")]
        [Obsolete("Use TaskCreate instead.")]
        [Description("Obsolete - Use TaskCreate instead. Create move container task and get it's id.")]
        [RequiresAuthentication]
        [return: Description("Id of created task. If task was not created, guid will be empty.")]
        Guid TaskMoveContainer(
            [Description("Rack Id.")] string rackId,
            [Description("Source point.")] string sourceMHA,
            [Description("Destination point.")] string destinationMHA,

            [Description("Rack Id. Used only for same block if block has two rails.")] string railId,
            [Description("Id of container to move.")] Container container,
            [Description("Destination level on rack.")] int destinationLevel,
            [Description("Span at which container should be stored.")] int destinationSpan,
            [Description("Side on which container should be located.")] string destinationBlockId
        );


        /// <summary>
        /// Get full task description.
        /// </summary>
        /// <param name="id">Id of task</param>
        /// <returns>Object containing all data about task.</returns>
        [OperationContract]
        [Description("Get full task description.")]
        [return: Description("Object containing all data about task.")]
        TransportTaskDescription TaskGetDescription(
            [Description("Id of task")] Guid id
        );

        /// <summary>
        /// Cancel task.
        /// </summary>
        /// <param name="id">Id of task</param>
        /// <param name="force">Do all it takes to cancel task from WCS perespective. Use with caution!!!</param>
        /// <returns>Return <code>true</code> if task can and was canceled.</returns>
        [RequiresPermission("admin.system")]
        [OperationContract]
        [Description("Cancel task.")]
        [return: Description("Return <code>true</code> if task can and was canceled.")]
        bool TaskCancel(
            [Description("Id of task")] Guid id,
            [Description("Do all it takes to cancel task from WCS perespective. Use with caution!!!")] bool force = false
        );

        /// <summary>
        /// Validates container on task object and replaces it with proper container data.
        /// </summary>
        /// <param name="id">Id of task</param>
        /// <param name="code">Container code assigned to task</param>
        /// <returns>Return <code>true</code> if task was altered.</returns>
        [OperationContract]
        [RequiresPermission("wcs.tasks.container.validate")]
        [Description("Validates container on task object and replaces it with proper container data.")]
        [return: Description("Return <code>true</code> if task was altered.")]
        bool TaskValidateContainer(
            [Description("Id of task")] Guid id,
            [Description("Container code assigned to task")] string code
        );

        /// <summary>
        /// Sets and validates specific container on task object and replaces it with proper container data.
        /// </summary>
        /// <param name="id">Id of task</param>
        /// <param name="container">Container code assigned to task</param>
        /// <returns>Return <code>true</code> if task was altered.</returns>
        [OperationContract]
        [RequiresPermission("wcs.tasks.container.validate")]
        [Description("Sets and validates specific container on task object and replaces it with proper container data.")]
        [return: Description("Return <code>true</code> if task was altered.")]
        bool TaskSetValidContainer(
            [Description("Id of task")] Guid id,
            [Description("Container code assigned to task")] Container container
        );

        /// <summary>
        /// Get audit trace entries for an object.
        /// </summary>
        /// <param name="objectId">Tracked object identifier.</param>
        /// <param name="category">Optional trace category.</param>
        /// <param name="dateFrom">Optional lower date bound.</param>
        /// <param name="dateTo">Optional upper date bound.</param>
        /// <param name="page">Page number, starting at 1.</param>
        /// <param name="pageSize">Number of rows per page.</param>
        /// <returns>Trace entries ordered from newest to oldest.</returns>
        [OperationContract]
        [Description("Get audit trace entries for an object.")]
        [return: Description("Trace entries ordered from newest to oldest.")]
        TraceQueryResult TraceGet(
            [Description("Tracked object identifier.")] string objectId = null,
            [Description("Optional trace category.")] string category = null,
            [Description("Optional lower date bound.")] DateTime? dateFrom = null,
            [Description("Optional upper date bound.")] DateTime? dateTo = null,
            [Description("Page number, starting at 1.")] int page = 1,
            [Description("Number of rows per page.")] int pageSize = 100
        );

        /// <summary>
        /// Get distinct audit trace categories.
        /// </summary>
        /// <param name="objectId">Optional tracked object identifier.</param>
        /// <param name="dateFrom">Optional lower date bound.</param>
        /// <param name="dateTo">Optional upper date bound.</param>
        /// <returns>Distinct trace categories.</returns>
        [OperationContract]
        [Description("Get distinct audit trace categories.")]
        [return: Description("Distinct trace categories.")]
        string[] TraceGetCategories(
            [Description("Optional tracked object identifier.")] string objectId = null,
            [Description("Optional lower date bound.")] DateTime? dateFrom = null,
            [Description("Optional upper date bound.")] DateTime? dateTo = null
        );


        /// <summary>
        /// Get's current API version to allow clients to check if they are compatible.
        /// </summary>
        /// <returns>Numeric API version.</returns>
        [OperationContract]
        [Description("Get's current API version to allow clients to check if they are compatible.")]
        [return: Description("Numeric API version.")]
        int ApiVersion();


        /// <summary>
        /// Get state of movers.
        /// </summary>
        /// <param name="rackId">Rack Id.</param>
        /// <returns>List of movers and it's states at this moment.</returns>
        [OperationContract]
        [Description("Get state of movers.")]
        [return: Description("List of movers and it's states at this moment.")]
        MoverActivity[] MaintenanceMoversState(
            [Description("Rack Id.")] string rackId
        );

        /// <summary>
        /// Enable disable rack structure element.
        /// </summary>
        /// <param name="enabled">Enable or disable element in rack.</param>
        /// <param name="rackId">Rack Id.</param>
        /// <param name="railId">Rail Id in a rack.</param>
        /// <param name="mha">Lift or mover on a rail.</param>
        /// <returns>True if element was found and modified.</returns>
        [RequiresPermission("wcs.maintenance.toggle")]
        [OperationContract]
        [Description("Enable disable rack structure element.")]
        [return: Description("True if element was found and modified.")]
        bool MaintenanceEnableStruct(
            [Description("Enable or disable element in rack.")] bool enabled,
            [Description("Rack Id.")] string rackId,
            [Description("Rail Id in a rack.")] string railId = null,
            [Description("Lift or mover on a rail.")] string mha = null,
            bool sendEvent = true
        );

        /// <summary>
        /// Edits the container at a cell and has the same parameter list as
        /// AdministrativeAddContainer, including the cell-addressing order and a required force
        /// flag. It is marked with a separate key, wcs.state.edit, so add, edit and remove can be
        /// granted apart from each other. The three administrative operations have different C#
        /// names, so none of them needs an OperationContract Name to stay unique on the wire. The
        /// contract does not state what the bool result means.
        /// </summary>
        [OperationContract]
        [RequiresPermission("wcs.state.edit")]
        bool AdministrativeEditContainer(string rackId, int level, int span, int position, string blockId, Container container, bool force);

        /// <summary>
        /// Removes the container from a cell under the permission key wcs.state.remove. Only the
        /// cell address is passed: rack, level, span, position, block. No Container is given, so
        /// the caller cannot name which container it expects to find there. To confirm what
        /// occupies the cell first, a caller can use StateGetContainerId with the same coordinates,
        /// remembering that operation's different order of blockId and position. As with add and
        /// edit, force must always be supplied.
        /// </summary>
        [OperationContract]
        [RequiresPermission("wcs.state.remove")]
        bool AdministrativeRemoveContainer(string rackId, int level, int span, int position, string blockId, bool force);
    }
}
