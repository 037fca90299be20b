/*
 * Supplies small extension methods for laying out the PDF report: the cache path of the output
 * file, label text with and without a colon, and display text for users, node types, commissioning
 * results and battery levels. It also converts a Xamarin.Forms colour to a PdfSharp brush, clamps
 * numbers, and reads a sensor action property by name through reflection. The methods hold no
 * state and do not call one another.
 */
using System;
using System.IO;
using System.Reflection;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using Xamarin.Essentials;
using Xamarin.Forms;
using Google.Protobuf;
using ZXing.Net.Mobile.Forms;
using SkiaSharp;
using XFormsNextGeneration.Models;
using Newtonsoft.Json.Linq;

namespace XFormsNextGeneration.Utils
{
    public static class PdfHelpers
    {
        private const string COLON = ":";

        private const string REPORT_FILENAME = "report.pdf";
        /// <summary>
        /// The path is recomputed on each read as the app cache directory joined with report.pdf.
        /// </summary>
        public static string PdfFilename { get { return System.IO.Path.Combine(FileSystem.CacheDirectory, REPORT_FILENAME); } }

        public const string COMMISSION_TIME_FORMAT = "dd/MM/yyyy HH:mm";

        /// <summary>
        /// Appends one colon unless the text already ends with one or is empty: "Name" gives
        /// "Name:", while "Name:" and "" come back unchanged. A null input throws, because EndsWith
        /// is called first.
        /// </summary>
        public static string AddColon(this string input)
        {
            if (!input.EndsWith(COLON) && input.Length > 0)
            {
                return input + COLON;
            }
            return input;
        }

        /// <summary>
        /// Removes every colon, not only a trailing one: "Gateway:" gives "Gateway", and "A:B:"
        /// gives "AB".
        /// </summary>
        public static string GetHeaderString(this string name)
        {
            return name.Replace(COLON, string.Empty);
        }

        /// <summary>
        /// Falls back to UserName when FullName is null, empty or exactly ", ".
        /// </summary>
        public static string OperatorFromNGUser(this NextGenerationDataService.NGUser user)
        {
            if (string.IsNullOrEmpty(user.FullName) || user.FullName == ", ")
            {
                return user.UserName;
            }
            return user.FullName;
        }

        /// <summary>
        /// An unlisted value throws, unlike GetCommissioningResultString, which returns "-".
        /// </summary>
        public static string GetNodeTypeString(this NextGenerationDataService.ReportActionsData.Types.NodeType type)
        {
            switch (type)
            {
                case NextGenerationDataService.ReportActionsData.Types.NodeType.LeafNode:
                    return Resources.LEAF;
                case NextGenerationDataService.ReportActionsData.Types.NodeType.MeshNode:
                    return Resources.MESH;
                case NextGenerationDataService.ReportActionsData.Types.NodeType.RelayNode:
                    return Resources.RELAY;
                default:
                    throw new Exception("Should never reach here");
            }
        }

        public static string GetCommissioningResultString(this NextGenerationDataService.ReportActionsData.Types.CommissioningResult result)
        {
            switch (result)
            {
                case NextGenerationDataService.ReportActionsData.Types.CommissioningResult.Commissioned:
                    return Resources.COMMISSIONED;
                case NextGenerationDataService.ReportActionsData.Types.CommissioningResult.Decommissioned:
                    return Resources.DECOMMISSIONED;
                case NextGenerationDataService.ReportActionsData.Types.CommissioningResult.Updated:
                    return Resources.UPDATED;
                case NextGenerationDataService.ReportActionsData.Types.CommissioningResult.Fault:
                    return Resources.FAULT;
                default:
                    {
                        return "-";
                    }
            }
        }

        /// <summary>
        /// Any value except 255 is formatted into Resources.BATTERY_REPORT, for example 87; the
        /// value 255 returns Resources.NA.
        /// </summary>
        public static string GetBatteryLevelString(this int batterylevel)
        {
            if (batterylevel != 255)
            {
                return string.Format(Resources.BATTERY_REPORT, batterylevel);
            }
            return Resources.NA;
        }

        /// <summary>
        /// Xamarin.Forms colour channels are doubles from 0 to 1. Each is scaled by 255 and
        /// truncated, so 0.5 becomes 127. Alpha is dropped, so the brush is opaque.
        /// </summary>
        public static XSolidBrush FromColor(this Color color)
        {
            int r = (int)(color.R * 255);
            int g = (int)(color.G * 255);
            int b = (int)(color.B * 255);

            return new XSolidBrush(XColor.FromArgb(r, g, b));
        }

        /// <summary>
        /// Clamps to the range from min to max: 5 with 0 and 3 gives 3. NaN fails both tests and is
        /// returned as is.
        /// </summary>
        public static float Saturate(this float value, float min, float max)
        {
            if (value < min) return min;
            if (value > max) return max;
            return value;
        }

        public static double Saturate(this double value, double min, double max)
        {
            if (value < min) return min;
            if (value > max) return max;
            return value;
        }

        /// <summary>
        /// Looks up a public property by its exact, case-sensitive name. An unknown name returns
        /// null instead of throwing.
        /// </summary>
        public static object GetPropValue(this NextGenerationDataService.ReportActionsData.Types.SensorAction sensorAction, string name)
        {
            return sensorAction.GetType().GetProperty(name)?.GetValue(sensorAction, null);
        }
    }
}
