using System;

namespace CM.Core
{
    public static class Utils
    {
        /// <summary>Cuts the time down to a whole multiple of timeSpan, as MessageGenerator.TruncateDateTime does.</summary>
        public static DateTime TruncateDateTime(DateTime dateTime, TimeSpan timeSpan)
        {
            return NextGenerationDataService.Utils.MessageGenerator.TruncateDateTime(dateTime, timeSpan);
        }
    }
}

// Named by a "using" line of SensorProtoConvertHelper.cs; it holds no types.
namespace CM.Core.Types
{
}
