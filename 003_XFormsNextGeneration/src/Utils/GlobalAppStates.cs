/*
 * Holds one process-wide last-sync timestamp that any code can read or overwrite.
 */
using System;

namespace XFormsNextGeneration.Utils
{
    public static class GlobalAppStates
    {
        public static DateTime LastSync { get; set; }
    }
}
