/*
 * Outbound event error codes, each a distinct power of two, so several failures can be OR-ed into
 * one int; EventResult.ErrorCode stores them cast to int.
 */
namespace SymeRo.AutoMAG.API.Enums
{
    // [AutoMAG1864EN 1.6.4.1.7.]
    [Flags]
    public enum OutEventErrorCode : int
    {
        /// <summary>
        /// Zero sets no bit, and Enum.HasFlag(NoError) is true for every value, so test for no
        /// error by comparing with zero.
        /// </summary>
        NoError              = 0,
        Contour              = 1 << 0, //1
        ManualDump           = 1 << 1, //2
        IncompleteTray       = 1 << 2, //4
        Labeling             = 1 << 3, //8
        /// <summary>
        /// Example: a failed read plus a weight fault gives 16 | 32 = 48.
        /// </summary>
        NoRead               = 1 << 4, //16
        Weight               = 1 << 5, //32
        InvalidOperationAtMHA= 1 << 6, //64
        InvalidSourceMHA     = 1 << 7, //128
        InvalidDestinationMHA= 1 << 8, //256
        ZeroValueInSource    = 1 << 9, //512
        ZeroValueInDestination=1 << 10,//1024
        InvalidPath          = 1 << 11, //2048
        DestinationIsBlocked = 1 << 12, //4096
        SourceIsBlocked      = 1 << 13, //8192
        TaskDuplicate        = 1 << 14, //16384
        TrayInDifferentDestination = 1 << 15, //32768
        LevelsAreDifferent   = 1 << 16, //65536
        CodeMissing          = 1 << 17, //131072
        InvalidEventType     = 1 << 18, //262144
        InvalidEventData     = 1 << 19, //524288
        NoTaskInEvent        = 1 << 20, //1048576
        InvalidDataInEvent   = 1 << 21, //2097152
        NoTaskForEvent       = 1 << 22, //4194304
        CanceledByOperator   = 1 << 23, //8388608
        FullChannel          = 1 << 24, //16777216
        EmptyChannel         = 1 << 25, //33554432
        ContourHeight        = 1 << 26, //67108864
        ContourLength        = 1 << 27, //134217728
        ContourWidth         = 1 << 28, //268435456
        WoodCrooked          = 1 << 29,
        /// <summary>
        /// Bit 30 is the highest one used, so bit 31, the int sign bit, stays clear and any
        /// combination of these flags is non-negative.
        /// </summary>
        Reserved2            = 1 << 30,
    }
}
