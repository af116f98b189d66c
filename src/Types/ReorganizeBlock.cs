using System;

namespace SymeRo.AutoMAG.API.Types
{
    public class ReorganizeBlock
    {
        //
        // Summary:
        //     Address on which container is stored.
        public virtual Address Address { get; set; }
        //
        // Summary:
        //     Date and time of moving.
        public DateTime? Date { get; set; }
        //
        // Summary:
        //     Container which was moved.
        public virtual Container Container { get; set; }
        //
        // Summary:
        //     Levels that are move

        public int OtherLevels { get; set; } = 1;
    }
}
