using System;
using SymeRo.AutoMAG.API.Enums;

namespace SymeRo.AutoMAG.API.Types.Event
{
    /// <summary>
    /// A state paired with a numeric code; ErrorCode is an int so it can hold either an
    /// InEventErrorCode or an OutEventErrorCode value.
    /// </summary>
    public partial class EventResult : ICloneable<EventResult>
    {
        public EventState State { get; set; }
        /// <summary>
        /// Either kind of error code fits here; State tells you which meaning applies.
        /// </summary>
        public int ErrorCode { get; set; }

        /// <summary>
        /// The error code defaults to 0.
        /// </summary>
        public EventResult(EventState state, int errorCode = 0)
        {
            State = state;
            ErrorCode = errorCode;
        }

        /// <summary>
        /// The default is a New event with no error.
        /// </summary>
        public EventResult()
        {
            State = EventState.New;
            ErrorCode = 0;
        }
        /// <summary>
        /// Both fields are value types, so this copy shares nothing with the original.
        /// </summary>
        public object Clone()
        {
            return new EventResult(State, ErrorCode);
        }

        /// <summary>
        /// The cast cannot fail, because Clone always builds an EventResult.
        /// </summary>
        public EventResult CloneTyped()
        {
            return (EventResult)this.Clone();
        }
    }
    /// <summary>
    /// Every property builds a new EventResult on each read, so callers can change the result
    /// without touching the shared presets.
    /// </summary>
    public class EventErrorCode
    {
        #region Event error codes(description according to documentacion AutoMAG1.6.4EN)

        //No error description
        public static EventResult NoError => new(EventState.Processed, 0);

        // Incomplete or incorrect inbound event
        public static EventResult OutEvent_InvalidEventData => new(EventState.Error, (int)OutEventErrorCode.InvalidEventData);

        // No task found in AutoMAG for the current event.
        public static EventResult OutEvent_NoTaskInAM => new(EventState.Error, (int)OutEventErrorCode.NoTaskInEvent);

        //Invalid event data (for example, pallet ID does not match a pallet ID in AutoMAG database)
        public static EventResult OutEvent_InvalidData => new(EventState.Error, (int)OutEventErrorCode.InvalidDataInEvent);

        //Missing pallet ID in the outbound event or missing matching pallet ID in AutoMAG database.
        public static EventResult OutEvent_NoTask => new(EventState.Error, (int)OutEventErrorCode.NoTaskForEvent);

        //Transport task cancelled by operator
        public static EventResult OutEvent_CanceledByOperator => new(EventState.Error, (int)OutEventErrorCode.CanceledByOperator);

        //Unable to load pallet (full channel)
        public static EventResult OutEvent_FullChannel => new(EventState.Error, (int)OutEventErrorCode.FullChannel);

        //Unable to unload pallet (empty channel)
        public static EventResult OutEvent_EmptyChannel => new(EventState.Error, (int)OutEventErrorCode.EmptyChannel);

        //Pallet height out of tolerance
        public static EventResult OutEvent_Height => new(EventState.Error, (int)OutEventErrorCode.ContourHeight);

        //Pallet length out of tolerance
        public static EventResult OutEvent_Length => new(EventState.Error, (int)OutEventErrorCode.ContourLength);

        //Pallet width out of tolerance
        public static EventResult OutEvent_Width => new(EventState.Error, (int)OutEventErrorCode.ContourWidth);

        //The operator emptied the tray in the destination mhw before the tray entered the system
        public static EventResult OutEvent_ManualDump => new(EventState.Error, (int)OutEventErrorCode.ManualDump);

        //Incomplete tray
        public static EventResult OutEvent_IncompleteTray => new(EventState.Error, (int)OutEventErrorCode.IncompleteTray);

        //The operator skipped labelling at the labelling station
        public static EventResult OutEvent_Missing => new(EventState.Error, (int)OutEventErrorCode.Labeling);

        //Unable to read pallet ID
        public static EventResult OutEvent_NotRead => new(EventState.Error, (int)OutEventErrorCode.NoRead);

        //Weight out of tolerance
        public static EventResult OutEvent_WeightOut => new(EventState.Error, (int)OutEventErrorCode.Weight);

        //The pallet ID in the outbound event does not match the pallet ID in the inbound event raised at the same MHA
        //Outbound event error handling and labeling corrections by the operator can cause a situation where the inbound
        //event pallet weight and ID is different from the outbound event pallet weight and/or ID. This situation might cause
        //an incorrect allocation of the pallet height, span and level in the AutoMAG database.
        public static EventResult OutEvent_WrongMhaOperation => new(EventState.Error, (int)OutEventErrorCode.InvalidOperationAtMHA);

        //Invalid source MHA. Resending the operation immediately will not solve the problem.
        public static EventResult OutEvent_InvalidSourceMha => new(EventState.Error, (int)OutEventErrorCode.InvalidSourceMHA);

        //Invalid destination MHA
        public static EventResult OutEvent_InvalidDestinationMha => new(EventState.Error, (int)OutEventErrorCode.InvalidDestinationMHA);

        //The height for inbound measurement was 0
        public static EventResult OutEvent_ZeroHeightInSource => new(EventState.Error, (int)OutEventErrorCode.ZeroValueInSource);

        //The height for outbound measurement was 0
        public static EventResult OutEvent_ZeroHeightInDestination => new(EventState.Error, (int)OutEventErrorCode.ZeroValueInDestination);

        //Invalid transport path
        public static EventResult OutEvent_InvalidPath => new(EventState.Error, (int)OutEventErrorCode.InvalidPath);

        //Destination is blocked, operation cannot be performed
        public static EventResult OutEvent_DestinationIsLocked => new(EventState.Error, (int)OutEventErrorCode.DestinationIsBlocked);

        //Source is blocked, operation cannot be performed
        public static EventResult OutEvent_SourceIsLocked => new(EventState.Error, (int)OutEventErrorCode.SourceIsBlocked);

        //Task identifier is used to identify multiple tasks with different characteristics. The tray ID given in the
        //transport operation was the same as one of the given tray IDs in earlier operation(s).
        public static EventResult OutEvent_TaskDuplicate => new(EventState.Error, (int)OutEventErrorCode.TaskDuplicate);

        //Tray ID already present in the AutoMAG database.
        public static EventResult OutEvent_TrayInDifferent => new(EventState.Error, (int)OutEventErrorCode.TrayInDifferentDestination);

        //Inbound task destination MHA and outbound MHA have different levels defined. Operation cannot be performed.
        public static EventResult OutEvent_LevelsAreDiffer => new(EventState.Error, (int)OutEventErrorCode.LevelsAreDifferent);

        //No code read (including invalid character)
        public static EventResult OutEvent_NoCode => new(EventState.Error, (int)OutEventErrorCode.CodeMissing);

        //Invalid event type (not 0, 1 or 6)
        public static EventResult OutEvent_InvalidEvent => new(EventState.Error, (int)OutEventErrorCode.InvalidEventType);

        //Wood is crooked
        public static EventResult OutEvent_WoodCrooked => new(EventState.Error, (int)OutEventErrorCode.WoodCrooked);

        #region OldErrorCode

        //Invalid value
        public static EventResult InEvent_InvalidValue => new(EventState.Error, (int)InEventErrorCode.UnexpectedValue);

        /// <summary>
        /// This and the presets below use InEventErrorCode values; the ones above use
        /// OutEventErrorCode.
        /// </summary>
        public static EventResult TaskUnableToAlterState => new(EventState.Error, (int)InEventErrorCode.UnableToAlterState);

        public static EventResult TaskAlreadyProcessed => new(EventState.Error, (int)InEventErrorCode.AlreadyProcessed);

        public static EventResult NotFound => new(EventState.Error, (int)InEventErrorCode.NotFound);

        public static EventResult Unexpected => new(EventState.Error, (int)InEventErrorCode.UnexpectedError);
        #endregion
        #endregion
    }
}
