/*
 * Builds a commissioning report as a PDF with PdfSharp and saves it to PdfHelpers.PdfFilename.
 * GeneratePdf draws the logo, the title and the operator header, then a block of rows and a table
 * for each sensor group, a configuration block for each gateway and a relay table, and finally a
 * footer on every page. All drawing goes through the graphics field, which points at the current
 * page. Each page break adds the new page's XGraphics to graphicHandles in page order, and
 * CreateFooter depends on that order. Table data comes from PdfTableHelper, which turns
 * SensorAction properties into text rows, with a header row first. QRParser separately reformats
 * one field of a space-separated string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Google.Protobuf.WellKnownTypes;
using NextGenerationDataService;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using Xamarin.Forms;
using XFormsNextGeneration.Utils;
using XFormsNextGeneration.ViewModels;
using static NextGenerationDataService.NGEnums;


namespace XFormsNextGeneration.Models
{
    /// <summary>
    /// Everything except _report, _user and ReportTitle is set inside GeneratePdf, so the private
    /// drawing helpers can only be used after it has created the document, the fonts and
    /// _standardTextSize.
    /// </summary>
    public class EcPdfReport
    {
        /// <summary>
        ///     The title font size.
        /// </summary>
        private const int TITLE_FONT_SIZE = 20;

        /// <summary>
        ///     The normal font size.
        /// </summary>
        private const int NORMAL_FONT_SIZE = 11;

        /// <summary>
        ///     The gap string
        ///     Used to add a gap between fields when using XGraphics MeasureString (adds a single width W char)
        /// </summary>
        private const string GAP_STRING = "W";

        /// <summary>
        ///     The gap above block is used to put a gap above a data block (such as a bullet list or a table).
        ///     Originally all three blocks where the same size, but wasn't pretty so changed to different
        ///     heights.
        ///     Small gap above table.
        /// </summary>
        private const int GAP_ABOVE_BLOCK = 2;

        /// <summary>
        ///     The gap above table.
        /// </summary>
        private const float GAP_ABOVE_TABLE = 0.5f;

        /// <summary>
        ///     The bottom margin of the page
        /// </summary>
        private const float BOTTOM_MARGIN = 20f;

        /// <summary>
        /// Y position where content restarts on every page that CheckOnNewPage or DrawPdfTable
        /// adds.
        /// </summary>
        private const float TOP_MARGIN = 40f;

        /// <summary>
        ///     The amount of space between the bottom of the data and the footer.
        /// </summary>
        private const float FOOTER_GAP = 5f;

        /// <summary>
        /// Left x for labels and tables. It is also subtracted from the page width to get the
        /// table's right edge and to right-align the footer page number.
        /// </summary>
        private const float HORIZONTAL_MARGIN = 30f;

        /// <summary>
        ///     The stroke size (width) to use in lines and rectangles.
        /// </summary>
        private const float STROKE_SIZE = 1f;

        /// <summary>
        /// Shared by every caller of GetRandomInt, which locks on it because System.Random is not
        /// safe for concurrent use.
        /// </summary>
        private static readonly Random getrandom = new Random();

        /// <summary>
        ///     The _report object
        /// </summary>
        private readonly ReportActions _report;

        /// <summary>
        ///     The pdf graphics object (points to current page to write to).
        /// </summary>
        private XGraphics graphics;

        /// <summary>
        ///     The _pdf title font.
        /// </summary>
        private XFont _titleFont;

        /// <summary>
        ///     The _pdf normal font
        /// </summary>
        private XFont _normalFont;

        /// <summary>
        ///     The _pdf bold font
        ///     Use a special font for highlight titles.
        /// </summary>
        private XFont _boldFont;

        /// <summary>
        ///     The size of the standard pdf text at the normal font.
        ///     All header positions are based on this value.
        /// </summary>
        private XSize _standardTextSize;

        /// <summary>
        ///     The _user column - used to keep line up when user above and summary is below.
        /// </summary>
        private float _userColumn;

        /// <summary>
        ///     The _user.
        /// </summary>
        private readonly NGUser _user;

        /// <summary>
        ///     The report dates.
        /// </summary>
        private List<DateTime> _reportDates;
  
        /// <summary>
        /// Initializes a new instance of the <see cref="EcPdfReport"/> class.
        /// </summary>
        /// <param name="iReport">The iReport.</param>
        /// <returns>The PDF report object</returns>
        public EcPdfReport(ReportActions iReport)
        {
            // Held only to read SensorGroups, GatewayActions and RelayActions during GeneratePdf.
            _report = iReport;

            // The current user is read once here, so later changes to Globals.User do not affect
            // this report.
            _user = Globals.User;

            // An empty or null company name falls back to the application title. Either way the
            // commissioning-report text follows after a space, and the result is drawn at the top
            // and in every footer.
            ReportTitle = string.IsNullOrEmpty(_user.CompanyName) ? Resources.APPLICATION_TITLE + " " + Resources.COMMISSIONING_REPORT : _user.CompanyName + " " + Resources.COMMISSIONING_REPORT;
        }

        /// <summary>
        /// Fixed at construction; CreateFooter repeats it on every page.
        /// </summary>
        public string ReportTitle { get; }

        /// <summary>
        ///     Gets or sets the height of the footer.
        /// </summary>
        /// <value>
        ///     The height of the footer.
        /// </value>
        private float FooterHeight { get; set; }

        /// <summary>
        ///     Generates the pdf - written to file (PdfFilename) in device
        /// </summary>
        /// <returns></returns>
        public bool GeneratePdf(List<ReportSelectionViewModel.ReportItem> reportDates)
        {
            // Only the calendar dates of the selected items are kept. Every action is later
            // matched against this list by its local date, so an empty selection yields a report
            // with only the logo, title and header.
            _reportDates = new List<DateTime>();

            foreach (var rd in reportDates)
            {
                _reportDates.Add(rd.Date);
            }

            // A resolver is installed only when none exists yet, so an existing resolver is kept
            // and must supply the "Roboto" and "CALNORAChevinMedium" families requested below.
            if (GlobalFontSettings.FontResolver == null)
            {
                GlobalFontSettings.FontResolver = new CalnoraFontResolver();
            }

            // The first page's graphics handle becomes index 0 in graphicHandles, which
            // CreateFooter pairs with page 1.
            _document = new PdfDocument();
            var page = _document.AddPage();
            graphics = XGraphics.FromPdfPage(page);

            //add our graphics handles to list so we can dispose after pdf is completed - fixes "locks" on device.
            graphicHandles.Add(graphics);

            //set fonts.
            _normalFont = new XFont("Roboto", NORMAL_FONT_SIZE, XFontStyleEx.Regular);
            // The bold font of normal size is used for table headers, and the title is measured
            // with it to get the standard line height.
            _boldFont = new XFont("Roboto", NORMAL_FONT_SIZE, XFontStyleEx.Bold);
            _titleFont = new XFont("CALNORAChevinMedium", TITLE_FONT_SIZE, XFontStyleEx.Regular);
            // The footer band is one normal line plus BOTTOM_MARGIN. Content stops FOOTER_GAP
            // above it; see footerTop in DrawPdfTable and CheckOnNewPage.
            FooterHeight = _normalFont.Height + BOTTOM_MARGIN;

            // This start value is replaced by the logo position inside the try and is only read
            // again in the catch.
            float yPos = _titleFont.Height;

            try
            {
                // DrawLogo returns the logo's bottom edge, or 0 when the image resource is
                // missing. The title baseline goes BOTTOM_MARGIN (20) below that.
                yPos = DrawLogo(page) + BOTTOM_MARGIN;

                //draw title
                var color = (Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["CalnoraPrimaryBluePdfReport"];

                // The resource lookup and cast expect a Xamarin.Forms Color under this key;
                // FromColor turns it into a PdfSharp brush or color.
                graphics.DrawString(ReportTitle, _titleFont, color.FromColor(), HORIZONTAL_MARGIN, yPos);
                // Only the Height of this size is used afterwards: it is the line step for every
                // DrawRow and the unit for the page-break checks.
                _standardTextSize = graphics.MeasureString(ReportTitle, _boldFont);
                // Returns the baseline of the last header row, which becomes the start for the
                // first asset block.
                yPos = DrawHeader(page, yPos);


                // Sections are laid out strictly in sequence. Each call returns the next y, and
                // some calls replace page through ref when they start a new page.
                foreach (var sensorGroup in _report.SensorGroups)
                {
                    yPos = DrawAsset(ref page, yPos, sensorGroup);
                }

                foreach (var gateway in _report.GatewayActions)
                {
                    yPos = DrawGateway(ref page, yPos, gateway);
                }

                // The relay table comes last, after all gateways; its returned y is not used
                // further.
                yPos = DrawRelays(ref page, yPos, _report.RelayActions);

                //complete by adding footer to each page.
                AddFooters();

                //cleanup
                foreach (XGraphics graph in graphicHandles)
                {
                    // Handles are disposed only after AddFooters, because CreateFooter draws
                    // through these same handles. Saving happens after disposal.
                    graph.Dispose();
                }

                //save document
                _document.Save(PdfHelpers.PdfFilename);
                // True is returned only when everything, including the save, finished without
                // throwing.
                return true;
            }
            catch (Exception ex)
            {
                yPos += BOTTOM_MARGIN;
                // Any exception during layout or saving is logged by message only, and the method
                // returns false without saving.
                Globals.Logger?.Add("Exception generating report: " + ex.Message);
            }
          
            return false;
        }

        private float DrawLogo(PdfPage page)
        { 
            // The logo is an embedded resource in the assembly that contains App, looked up by its
            // full manifest name.
            var assembly = IntrospectionExtensions.GetTypeInfo(typeof(App)).Assembly;
            Stream stream = assembly.GetManifestResourceStream("XFormsNextGeneration.Resources.CALNORA.png");
            if (stream != null)
            {
                // Positions below use the image's pixel dimensions directly as page coordinates.
                XImage image = XImage.FromStream(stream);
                // The x position places the image's left edge PixelWidth units from the right edge
                // of the page.
                double xPos = page.Width - image.PixelWidth;
                graphics.DrawImage(image, xPos, 2*image.PixelHeight);
                // The top is drawn at 2 × PixelHeight, and the return of 3 × PixelHeight treats
                // the image as PixelHeight tall. A 40-pixel-high logo gives a top at 80 and a
                // returned bottom of 120.
                return 2 * image.PixelHeight + image.PixelHeight;
            }

            // Without the resource, nothing is drawn and the title baseline ends up at
            // BOTTOM_MARGIN.
            return 0;
        }

        /// <summary>
        ///     Draws the header section of the report (using the _Report object)
        /// </summary>
        /// <param name="page">The page.</param>
        /// <param name="startY">The start y position that the header is drawn to (so next section can then continue)</param>
        /// <returns></returns>
        private float DrawHeader(PdfPage page, float startY)
        {
            // The header rows start two standard lines plus the title's height below the title
            // baseline, which clears the title text.
            var titleSize = graphics.MeasureString(ReportTitle, _titleFont);
            startY += (float) (_standardTextSize.Height * 2 + titleSize.Height);
            // Values in header rows and block rows are aligned at a quarter of the page width; a
            // 595-point-wide page gives about 149.
            _userColumn = (float) page.Width.Value / 4f; //where to start 

            // Each DrawRow moves down one line and returns that row's baseline, so the three rows
            // stack in order.
            startY = DrawRow(ref page, startY, Resources.OPERATOR_LABEL, _normalFont, _user.OperatorFromNGUser(), _normalFont);
            startY = DrawRow(ref page, startY, Resources.COMPANY_LABEL, _normalFont, _user.CompanyName, _normalFont);
            startY = DrawRow(ref page, startY, Resources.DATE_LABEL, _normalFont, DateTime.Now.Date.ToLongDateString(), _normalFont);
            return startY;
        }

        /// <summary>
        ///     Draws the row.
        /// </summary>
        /// <param name="page">The page.</param>
        /// <param name="startY">The start y.</param>
        /// <param name="label">The label.</param>
        /// <param name="labelFont">The label font.</param>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        private float DrawRow(ref PdfPage page, float startY, string label, XFont labelFont, string name, XFont nameFont)
        {
            // The check is for this line plus one more (numberOfLines + 1). On a new page, startY
            // becomes TOP_MARGIN, and the line step below then places the baseline one line under
            // it.
            startY = CheckOnNewPage(ref page, startY, 1);
            startY += (float) _standardTextSize.Height;
            // AddColon is applied to the label; gateway rows pass an empty label for every
            // functional location after the first.
            graphics.DrawString(label.AddColon(), labelFont, XBrushes.Black, new XPoint(HORIZONTAL_MARGIN, startY));
            graphics.DrawString(name, nameFont, XBrushes.Black, new XPoint(_userColumn, startY));

            // Returns the baseline of the row just drawn; the next call adds one line height to
            // it.
            return startY;
        }

        private double MaxWidthOfRow(IEnumerable<string> rows, double minWidth)
        {
            // Each string is measured with a trailing "W" as spacing, and any string equal to the
            // first (header) text is measured in bold. minWidth is joined in before Max, so the
            // result is never below it: header 40, cells 55 and minimum 70 give 70.
            return rows.Select(row => graphics.MeasureString(row + GAP_STRING, row == rows.First() ? _boldFont : _normalFont).Width).Concat(new [] {minWidth }).Max();
        }

        /// <summary>
        /// Produces one width per column, using the current _normalFont and _boldFont. DrawPdfTable
        /// therefore calls it again after each font change.
        /// </summary>
        List<double> CheckColumnWidths(PdfTable tableData)
        {
            List<double> colWidths = new List<double>();
            for (int columnCount = 0; columnCount < tableData.ColumnCount; columnCount++)
            {
                var columnContent = tableData.GetAllColumnContents(columnCount);
                colWidths.Add(MaxWidthOfRow(columnContent, tableData.MaxWidth(columnCount)));
            }

            return colWidths;
        }
        /// <summary>
        /// Min is inclusive and Max exclusive, as with Random.Next; Max below Min throws.
        /// </summary>
        internal static int GetRandomInt(int Min, int Max)
        {
            lock (getrandom)
            {
                return getrandom.Next(Min, Max);
            }
        }
        /// <summary>
        /// page is passed by value. Pages added here replace the graphics field, but the caller's
        /// page variable keeps the page on which the table started.
        /// </summary>
        private float DrawPdfTable(PdfPage page, PdfTable tableData, float currentYpos)
        {
            //setup standard colors
            var textColor = new XSolidBrush(XColors.Black);

            int rowCount = tableData.Rows.Count;
            // Rows must end before this y: the page height minus the footer band and FOOTER_GAP.
            var footerTop = page.Height.Value - FooterHeight - FOOTER_GAP;
            float startTableY = currentYpos + 5.0f;
            // rowHeight, rightMargin and tableWidth are fields because DrawTableLines reads them.
            // A row is the height of normal text plus 5.
            rowHeight = 5 + graphics.MeasureString(@"SAMPLE TEXT", _normalFont).Height;
            rightMargin = page.Width - HORIZONTAL_MARGIN;
            // The table spans the page between both horizontal margins; a 595-wide page gives
            // rightMargin 565 and tableWidth 535.
            tableWidth = rightMargin - HORIZONTAL_MARGIN;

            var colSizes = CheckColumnWidths(tableData);

            int fontSize = NORMAL_FONT_SIZE;
            // The original fonts are saved here and put back at the end, because the fit loop
            // below replaces the shared font fields.
            var savedNormalFont = _normalFont;
            var savedBoldFont = _boldFont;
            double totWidth = colSizes.Select(col => col).Sum();

            //here we go :-(
            while (totWidth > tableWidth & fontSize > 5)
            {
                fontSize -= 1;
                _normalFont = new XFont("Roboto", fontSize, XFontStyleEx.Regular);
                _boldFont = new XFont("Roboto", fontSize, XFontStyleEx.Bold);
                colSizes = CheckColumnWidths(tableData);
                totWidth = colSizes.Select(col => col).Sum();
            }

            // When the columns are narrower than the table, the spare width is split equally. For
            // example, 535 − 475 = 60 over 6 columns adds 10 to each, so the widths then add up to
            // exactly tableWidth.
            if (totWidth < tableWidth)
            {
                //extra space in columns, so get this and share evenly between columns.
                var extraWidthInColumns = (tableWidth - totWidth) / colSizes.Count;
                for (int colWidth = 0; colWidth < colSizes.Count; colWidth++)
                {
                    colSizes[colWidth] += extraWidthInColumns;
                }
            }

            // The first baseline sits 4 below the table's top line plus half a row. startTableY is
            // where the grid lines begin.
            var yPos = startTableY + 4 + rowHeight / 2;
            bool isHeader = true;
            // PdfTableHelper always puts the header first, so this is the row repeated at the top
            // of each continuation page.
            var headerRow = tableData.Rows.Count > 0 ? tableData.Rows[0] : null;
            // currentPageRowCount counts the repeated headers, currentRowCount counts the rows on
            // the current page, and previousRowsCount counts the rows already closed off on
            // earlier pages.
            int currentPageRowCount = 0;
            int currentRowCount = 0;
            int previousRowsCount = 0;

            foreach (RowItem row in tableData.Rows)
            {
                //if end of page then add new page to pdf
                if (yPos + rowHeight >= footerTop)
                {
                    page = _document.Pages.Add();
                    graphics = XGraphics.FromPdfPage(page);
                    graphicHandles.Add(graphics);
                    startTableY = TOP_MARGIN;
                    yPos = TOP_MARGIN + 4 + rowHeight / 2;
                }

                // Only the first row (the header) is drawn in bold.
                var font = isHeader ? _boldFont : _normalFont;
                var xPos = HORIZONTAL_MARGIN + 4;
                for (var cell = 0; cell < row.Cells.Count; cell++)
                {

                    var cellItem = row.Cells[cell];

                    graphics.DrawString(cellItem.Value, font, textColor, xPos, yPos);
                    // Cell i starts where the cumulative widths of columns 0..i−1 end, matching
                    // the vertical grid lines.
                    xPos += (float) colSizes[cell];
                }

                currentRowCount += 1;
                isHeader = false;
                yPos += (float) (rowHeight);

                //if almost at end of page so we need to add a new page and put header at top os rows that follow.
                if (yPos + rowHeight >= footerTop)
                {
                    // The grid for the page being left is drawn while graphics still points at it,
                    // before the switch to the new page.
                    DrawTableLines(page, startTableY, currentRowCount, colSizes);
                    page = _document.Pages.Add();
                    graphics = XGraphics.FromPdfPage(page);
                     graphicHandles.Add(graphics);
                    startTableY = TOP_MARGIN;
                    yPos = TOP_MARGIN + 4 + rowHeight / 2;
                    xPos = HORIZONTAL_MARGIN + 4;
                    for (var cell = 0; cell < headerRow.Cells.Count; cell++)
                    {
                        var cellItem = headerRow.Cells[cell];

                        graphics.DrawString(cellItem.Value, _boldFont, textColor, xPos, yPos);
                        xPos += (float)colSizes[cell];
                    }
                    yPos += (float) rowHeight;
                    currentPageRowCount += 1;

                    previousRowsCount += currentRowCount;
                    currentRowCount = 1;

                }
            }

            // Gives the number of rows on the final page. For example, with 10 rows and the first
            // page holding 6: previous = 6, current = 1 header + 4 rows = 5, and 10 + 1 − 6 = 5.
            var totalRowCount = tableData.Rows.Count + currentPageRowCount - previousRowsCount;
            var tableBottom = DrawTableLines(page, startTableY, totalRowCount, colSizes);
            // The fonts are restored so that the following rows and footers use normal size even
            // when the table shrank them.
            _normalFont = savedNormalFont;
            _boldFont = savedBoldFont;
            return tableBottom;
        }

        /// <summary>
        /// Draws numberOfTotalRows + 1 horizontal lines one rowHeight apart, a vertical line at the
        /// left edge of each column and a closing line at rightMargin. It returns the y of the
        /// bottom line. It reads rowHeight and rightMargin, which DrawPdfTable sets first.
        /// </summary>
        private float DrawTableLines(PdfPage page, float initialYpos, int numberOfTotalRows, List<double> columnWidths)
        {

            //  top horizontal table lines
            float yPos = initialYpos;
            var pen = new XPen(XColors.Black, STROKE_SIZE);
            for (int horzRows = 0; horzRows <= numberOfTotalRows; horzRows++)
            {
                graphics.DrawLine(pen, HORIZONTAL_MARGIN, yPos, rightMargin, yPos);
                yPos += (float) rowHeight;
            }

            // top vertical table lines (2 per column, let diff for first)
            yPos -= (float) rowHeight;

            double xPos =  HORIZONTAL_MARGIN;
            foreach (var colWidth in columnWidths)
            {
                graphics.DrawLine(pen, xPos, initialYpos, xPos, yPos);
                xPos += (float) colWidth;
            }

            //extra vertical table line at end.
            graphics.DrawLine(pen, PdfHelpers.Saturate(rightMargin, 0, page.Width - HORIZONTAL_MARGIN), initialYpos, PdfHelpers.Saturate(rightMargin, 0, page.Width - HORIZONTAL_MARGIN), yPos);
            return yPos;
        }

        private float DrawAsset(ref PdfPage page, float startY, ReportSensorGroup sensorGroup)
        {
            //filter actions to selected report date
            var sensorActions = sensorGroup.SensorActions.FindAll(s=> _reportDates.Contains(s.Time.ToDateTime().ToLocalTime().Date));
            if (sensorActions.Count == 0)
                return startY;
            // Three blank lines separate blocks. CheckOnNewPage then needs room for three rows
            // plus one more line, or it moves the block to a new page.
            startY += (float)_standardTextSize.Height * 3;

            startY = CheckOnNewPage(ref page, startY, 3);

            // Location and asset names are shown in bold, the gateway name in the normal font.
            startY = DrawRow(ref page, startY, Resources.FUNCTIONAL_LOCATION, _normalFont, sensorGroup.FunctionalLocationName, _boldFont);
            startY = DrawRow(ref page, startY, Resources.ASSET, _normalFont, sensorGroup.AssetName, _boldFont);
            startY = DrawRow(ref page, startY, Resources.GATEWAY, _normalFont, sensorGroup.GatewayName, _normalFont);

            // Half a line of space before the table; DrawPdfTable adds another 5 before its top
            // line.
            startY += (float)_standardTextSize.Height * GAP_ABOVE_TABLE;
            // Builds the header plus one row per filtered action, in the order of the list.
            var pdfLocationTable = sensorActions.ToSensorPdfTable();
            startY = DrawPdfTable(page, pdfLocationTable, startY);

            return startY;
        }

        private float DrawRelays(ref PdfPage page, float startY, List<ReportActionsData.Types.SensorAction> allRelays)
        {
            //filter actions to selected report date
            var relayActions = allRelays.FindAll(s => _reportDates.Contains(s.Time.ToDateTime().ToLocalTime().Date));
            if (relayActions.Count == 0)
                return startY;

            startY += (float)_standardTextSize.Height * 3;

            startY = CheckOnNewPage(ref page, startY, 3);

            var pdfLocationTable = relayActions.ToRelayPdfTable();
            startY = DrawPdfTable(page, pdfLocationTable, startY);

            return startY;
        }

    private float DrawGateway(ref PdfPage page, float startY, ReportActionsData.Types.GatewayAction iGateway)
        {
            //filter actions to selected report date
            if (!_reportDates.Contains(iGateway.Time.ToDateTime().ToLocalTime().Date))
                return startY;

            startY += (float)_standardTextSize.Height * 3;

            // Room is checked for only the first few rows; each later DrawRow checks for itself,
            // so the block can continue on a new page.
            startY = CheckOnNewPage(ref page, startY, 4);

            startY = DrawRow(ref page, startY, Resources.GATEWAY, _normalFont, iGateway.Name, _boldFont);
            startY = DrawRow(ref page, startY, Resources.HARDWARE_ID, _normalFont, iGateway.HWID, _normalFont);
            DateTime commissionTime = iGateway.Time.ToDateTime().ToLocalTime();
            startY = DrawRow(ref page, startY, Resources.COMMISSION_TIME, _normalFont, commissionTime.ToShortDateString() + " " + commissionTime.ToShortTimeString(), _normalFont);
            startY = DrawRow(ref page, startY, Resources.RESULT, _normalFont, iGateway.Result.ToString(), _normalFont);

            // The stored network configuration frame is decoded here, and every row below comes
            // from the decoded object.
            var gw = NextGenerationDataService.Gateway.NGGatewayConfiguration2.ReadFromFrame(iGateway.NetworkConfig);
            
            //export the gateway configuration, start with network options
            startY += (float)_standardTextSize.Height * 0.5f;
            startY = DrawRow(ref page, startY, Resources.CONNECTION_TYPE, _normalFont, gw.NGNetworkConfiguration.ConnectionType.ToString() , _normalFont);
            // Rows depend on the connection type. Ethernet shows the addressing method and, only
            // for Static, the IP address. Wifi shows the SSID. Cellular shows the service type and
            // the authorisation type.
            if (gw.NGNetworkConfiguration.ConnectionType == NextGenerationDataService.NGEnums.NetworkType.Ethernet)
            {
                startY = DrawRow(ref page, startY, Resources.ADDRESSING_TYPE, _normalFont, gw.NGNetworkConfiguration.AddressingMethod.ToString(), _normalFont);
                if (gw.NGNetworkConfiguration.AddressingMethod == NextGenerationDataService.Gateway.AddressingMethod.Static)
                {
                    startY = DrawRow(ref page, startY, Resources.STATIC_IP, _normalFont, gw.NGNetworkConfiguration.IPAddress, _normalFont);
                }
            }
            if (gw.NGNetworkConfiguration.ConnectionType == NextGenerationDataService.NGEnums.NetworkType.Wifi)
            {
                startY = DrawRow(ref page, startY, Resources.SSID, _normalFont, gw.NGNetworkConfiguration.WifiSSID, _normalFont);
            }
            if (gw.NGNetworkConfiguration.ConnectionType == NextGenerationDataService.NGEnums.NetworkType.Cellular)
            {
                startY = DrawRow(ref page, startY, Resources.MOBILE_SERVICE_TYPE, _normalFont, NGGateway.MobileServiceTypeName(gw.NGNetworkConfiguration.MobileServiceType), _normalFont);
                startY = DrawRow(ref page, startY, Resources.CELLULAR_AUTHORISATION, _normalFont, gw.NGNetworkConfiguration.MobileAuthType.ToString(), _normalFont);
            }

            // Backend address and port are shown for every connection type.
            startY = DrawRow(ref page, startY, Resources.MONITOR_ADDRESS, _normalFont, gw.NGBackendConfiguration.MqttBackendAddress, _normalFont);
            startY = DrawRow(ref page, startY, Resources.MONITOR_PORT, _normalFont, gw.NGBackendConfiguration.MqttBackendPort.ToString(), _normalFont);

            // Proxy rows appear only when a proxy address is set.
            if (!string.IsNullOrEmpty(gw.NGBackendConfiguration.ProxyAddress))
            {
                startY = DrawRow(ref page, startY, Resources.PROXY_ADDRESS, _normalFont, gw.NGBackendConfiguration.ProxyAddress, _normalFont);
                startY = DrawRow(ref page, startY, Resources.PROXY_PORT, _normalFont, gw.NGBackendConfiguration.ProxyPort.ToString(), _normalFont);
            }

            var funcs = iGateway.FunctionalLocationNames.ToList();
            startY += (float)_standardTextSize.Height * 0.5f;
            foreach (var func in funcs)
            {
                //ensure header on first function
                startY = DrawRow(ref page, startY, (func == funcs.First()? Resources.FUNCTIONAL_LOCATIONS:string.Empty), _normalFont, func, _normalFont);
            }

            startY += (float)_standardTextSize.Height * 0.5f;

            return startY;
        }

        /// <summary>
        ///     Checks the on new page.
        /// </summary>
        /// <param name="page">The page.</param>
        /// <param name="startY">The start y.</param>
        /// <returns></returns>
        private float CheckOnNewPage(ref PdfPage page, float startY, int numberOfLines)
        {
            // Needs numberOfLines + 1 standard lines below startY. With a line height of 14 and 3
            // lines, any startY within 56 of footerTop starts a new page.
            var nextYPosition = startY + _standardTextSize.Height * (numberOfLines + 1);
            var footerTop = page.Height.Value - FooterHeight - FOOTER_GAP;

            if (nextYPosition >= footerTop)
            {
                // A new page replaces both the caller's page (through ref) and the graphics field,
                // and its handle is appended so that handle indices stay equal to page indices.
                page = _document.Pages.Add();
                graphics = XGraphics.FromPdfPage(page);
                graphicHandles.Add(graphics);
                return TOP_MARGIN;
            }

            return startY;
        }

        /// <summary>
        ///     The _pdf document
        /// </summary>
        private PdfDocument _document;

        /// <summary>
        ///     Adds the footers to the pdf document.
        /// </summary>
        private void AddFooters()
        {
            // Page numbers are 1-based, and the total is the final page count, because footers are
            // added only after all content.
            int page = 1;
            foreach (var pp in _document.Pages)
            {
                CreateFooter(pp, page, _document.PageCount);
                page += 1;
            }
        }

        /// <summary>
        ///     Creates the footer on the specified pages.
        /// </summary>
        /// <param name="page">The page.</param>
        /// <param name="currentPage">The current page.</param>
        /// <param name="totalPages">The total pages.</param>
        private void CreateFooter(PdfPage page, int currentPage, int totalPages)
        {
            // Formatted below with the current page and total pages as arguments 0 and 1.
            var pageText = Resources.REPORT_FOOTER_PAGE_TEMPLATE;

            // Handle n − 1 belongs to page n. This holds only because every page added also
            // appended exactly one handle, in the same order.
            var gfx = graphicHandles[currentPage -1];

            // The footer baseline sits FooterHeight above the page bottom, while content stops
            // FOOTER_GAP higher.
            double bottomMargin = (double) page.Height - FooterHeight;
            gfx.DrawString(ReportTitle, _normalFont, XBrushes.Black, new XPoint(HORIZONTAL_MARGIN, bottomMargin));

            var pageNoString = string.Format(pageText, currentPage, totalPages);
            var textSize = gfx.MeasureString(pageNoString, _normalFont);
            // Right-aligns the page-number text so that it ends at the right horizontal margin.
            var rightPosition = (page.Width.Value - (HORIZONTAL_MARGIN + textSize.Width));
            gfx.DrawString(pageNoString, _normalFont, XBrushes.Black, new XPoint(rightPosition, bottomMargin));
        }

        /// <summary>
        /// One XGraphics per page, in page order, kept until GeneratePdf disposes them after the
        /// footers are drawn.
        /// </summary>
        private readonly List<XGraphics> graphicHandles = new List<XGraphics>();
        /// <summary>
        /// rowHeight, rightMargin and tableWidth are set by DrawPdfTable for the table being drawn
        /// and read by DrawTableLines.
        /// </summary>
        private double rowHeight;
        private double rightMargin;
        private double tableWidth;
    }
    /// <summary>
    /// One table cell. MaxWidth is read only from header cells, where it becomes the column's
    /// minimum width.
    /// </summary>
    public class CellItem
    {
        public string Value { get; set; }
        public double MaxWidth { get; set; }
    }

    /// <summary>
    /// The constructor gives an empty list, which the header builders replace through the
    /// initializer.
    /// </summary>
    public class RowItem
    {
        public List<CellItem> Cells { get; set; }
        public RowItem()
        {
            Cells = new List<CellItem>();
        }
    }

    /// <summary>
    /// Name is the SensorAction property read by PdfHelpers.GetPropValue, and TransformFunc turns
    /// its value into cell text. The shown mappers leave MaxWidth at 0.
    /// </summary>
    public class FieldMapper
    {
        public string Name { get; set; }
        public Func<object, string> TransformFunc { get; set; }
        public double MaxWidth { get; set; }
    }

    public class PdfTable
    {
        public List<RowItem> Rows { get; set; }
        /// <summary>
        /// One minimum width per column, indexed like the cells.
        /// </summary>
        private List<double> MaxWidths { get; }

        public PdfTable(List<RowItem> rows, List<double> maxWidths)
        {
            Rows = rows;
            MaxWidths = maxWidths;
        }

        public List<string> GetAllColumnContents(int column)
        {
            // Assumes every row has a cell at this index; a shorter row throws.
            return Rows.Select(row => row.Cells[column].Value).ToList();
        }

        /// <summary>
        /// Column count is taken from the first (header) row; an empty Rows list throws.
        /// </summary>
        public int ColumnCount => Rows.First().Cells.Count;
        public double MaxWidth(int column) => MaxWidths[column];
    }

    public static class FieldTransformations
    {
        public static string DefaultTransformation(object value)
        {
            // Uses ToString of the boxed value; a null value throws.
            return value.ToString();
        }

        public static string TimestampTransformation(object value)
        {
            // The protobuf Timestamp is converted to a UTC DateTime and then to device local time,
            // formatted as short date plus short time.
            DateTime commissionTime = ((Timestamp)value).ToDateTime().ToLocalTime();
            return commissionTime.ToShortDateString() + " " + commissionTime.ToShortTimeString();
        }

        public static string NodeTypeTransformation(object value)
        {
            return ((NextGenerationDataService.ReportActionsData.Types.NodeType)value).GetNodeTypeString();
        }

        public static string CommissioningResultTransformation(object value)
        {
            return ((NextGenerationDataService.ReportActionsData.Types.CommissioningResult)value).GetCommissioningResultString();
        }

        public static string BatteryLevelTransformation(object value)
        {
            // The value must box an int; any other type fails the cast.
            return ((int)value).GetBatteryLevelString();
        }
    }

    public static class PdfTableHelper
    {
        /// <summary>
        /// Default column widths in points, used as each column's minimum in MaxWidthOfRow.
        /// </summary>
        private const int LOCATION_TAG_DEFAULT_COLUMN_WIDTH = 100;
        private const int SENSOR_ID_DEFAULT_COLUMN_WIDTH = 70;
        private const int SENSOR_TYPE_DEFAULT_COLUMN_WIDTH = 50;
        private const int GATEWAY_DEFAULT_COLUMN_WIDTH = 50;
        private const int COMMISSION_TIME_DEFAULT_COLUMN_WIDTH = 70;
        private const int BATTERY_LEVEL_DEFAULT_COLUMN_WIDTH = 50;
        private const int RESULT_DEFAULT_COLUMN_WIDTH = 70;

        /// <summary>
        /// Adds one cell per mapper in mapper order, so the mapper lists must keep the same column
        /// order as the matching header rows.
        /// </summary>
        private static RowItem ToRowItem(ReportActionsData.Types.SensorAction sensorAction, IEnumerable<FieldMapper> fieldMapper)
        {
            RowItem item = new RowItem();
            foreach (FieldMapper fieldMap in fieldMapper)
            {
                var value = PdfHelpers.GetPropValue(sensorAction, fieldMap.Name);
                // Data cells take MaxWidth from the mapper, which the shown mappers leave at 0.
                item.Cells.Add(new CellItem { Value = fieldMap.TransformFunc(value), MaxWidth = fieldMap.MaxWidth});
            }

            return item;
        }
        /// <summary>
        /// Each access builds a new list. Columns are name, HWID, node type, battery, time and
        /// result, matching SensorHeader.
        /// </summary>
        private static List<FieldMapper> SensorFieldMapper
        {
            get
            {
                return new List<FieldMapper>()
                {
                    new FieldMapper() {Name = "Name", TransformFunc = FieldTransformations.DefaultTransformation},
                    new FieldMapper() {Name = "HWID", TransformFunc = FieldTransformations.DefaultTransformation},
                    new FieldMapper() {Name = "Type", TransformFunc = FieldTransformations.NodeTypeTransformation},
                    new FieldMapper() {Name = "BatteryLevelPercent", TransformFunc = FieldTransformations.BatteryLevelTransformation},
                    new FieldMapper() {Name = "Time", TransformFunc = FieldTransformations.TimestampTransformation},
                    new FieldMapper() {Name = "Result", TransformFunc = FieldTransformations.CommissioningResultTransformation}
                };
            }
        }

        /// <summary>
        /// Same as the sensor mapper except that the third column is the gateway name, matching
        /// RelayHeader.
        /// </summary>
        private static List<FieldMapper> RelayFieldMapper
        {
            get
            {
                return new List<FieldMapper>()
                {
                    new FieldMapper() {Name = "Name", TransformFunc = FieldTransformations.DefaultTransformation},
                    new FieldMapper() {Name = "HWID", TransformFunc = FieldTransformations.DefaultTransformation},
                    new FieldMapper() {Name = "GatewayName", TransformFunc = FieldTransformations.DefaultTransformation},
                    new FieldMapper() {Name = "BatteryLevelPercent", TransformFunc = FieldTransformations.BatteryLevelTransformation},
                    new FieldMapper() {Name = "Time", TransformFunc = FieldTransformations.TimestampTransformation},
                    new FieldMapper() {Name = "Result", TransformFunc = FieldTransformations.CommissioningResultTransformation}
                };
            }
        }

        /// <summary>
        /// The header text comes from GetHeaderString, and each header cell carries its column's
        /// default minimum width.
        /// </summary>
        private static RowItem SensorHeader
        {
            get
            {
                return new RowItem
                {
                    Cells = new List<CellItem>()
                    {
                        new CellItem() {Value = (Resources.LOCATION_TAG).GetHeaderString(), MaxWidth = LOCATION_TAG_DEFAULT_COLUMN_WIDTH},
                        new CellItem() {Value = (Resources.SENSOR_ID).GetHeaderString(), MaxWidth = SENSOR_ID_DEFAULT_COLUMN_WIDTH},
                        new CellItem() {Value = (Resources.TYPE).GetHeaderString(), MaxWidth = SENSOR_TYPE_DEFAULT_COLUMN_WIDTH},
                        new CellItem() {Value = (Resources.BATTERY).GetHeaderString(), MaxWidth = BATTERY_LEVEL_DEFAULT_COLUMN_WIDTH},
                        new CellItem() {Value = (Resources.COMMISSION_TIME).GetHeaderString(), MaxWidth = COMMISSION_TIME_DEFAULT_COLUMN_WIDTH},
                        new CellItem() {Value = (Resources.RESULT).GetHeaderString(), MaxWidth = RESULT_DEFAULT_COLUMN_WIDTH},
                    }
                };
            }
        }

        /// <summary>
        /// Differs from SensorHeader in the first and third headings and in the third column's
        /// minimum width.
        /// </summary>
        private static RowItem RelayHeader
        {
            get
            {
                return new RowItem
                {
                    Cells = new List<CellItem>()
                    {
                        new CellItem() {Value = (Resources.RELAY_NODE).GetHeaderString(), MaxWidth = LOCATION_TAG_DEFAULT_COLUMN_WIDTH},
                        new CellItem() {Value = (Resources.SENSOR_ID).GetHeaderString(), MaxWidth = SENSOR_ID_DEFAULT_COLUMN_WIDTH},
                        new CellItem() {Value = (Resources.GATEWAY).GetHeaderString(), MaxWidth = GATEWAY_DEFAULT_COLUMN_WIDTH},
                        new CellItem() {Value = (Resources.BATTERY).GetHeaderString(), MaxWidth = BATTERY_LEVEL_DEFAULT_COLUMN_WIDTH},
                        new CellItem() {Value = (Resources.COMMISSION_TIME).GetHeaderString(), MaxWidth = COMMISSION_TIME_DEFAULT_COLUMN_WIDTH},
                        new CellItem() {Value = (Resources.RESULT).GetHeaderString(), MaxWidth = RESULT_DEFAULT_COLUMN_WIDTH},
                    }
                };
            }
        }

        private static PdfTable ToPdfTable(this IEnumerable<ReportActionsData.Types.SensorAction> source, IReadOnlyCollection<FieldMapper> fieldMapper, RowItem headerItem)
        {
            // The header is always row 0; DrawPdfTable draws it in bold and repeats it after page
            // breaks.
            List<RowItem> table = new List<RowItem> { headerItem };

            table.AddRange(source.Select(sensorAction => ToRowItem(sensorAction, fieldMapper)));

            // Minimum widths come from the header cells only.
            return new PdfTable(table, headerItem.Cells.Select(x => x.MaxWidth).ToList());
        }

        public static PdfTable ToSensorPdfTable(this List<ReportActionsData.Types.SensorAction> source)
        {
            return ToPdfTable(source, SensorFieldMapper, SensorHeader);
        }

        public static PdfTable ToRelayPdfTable(this List<ReportActionsData.Types.SensorAction> source)
        {
            return ToPdfTable(source, RelayFieldMapper, RelayHeader);
        }
    }

    public static class QRParser
    {
        public static string Parse(string qrString)
        {
            // Splits on single spaces, so repeated spaces create empty parts and shift the field
            // positions.
            string[] parts = qrString.Split(' ');
            // Fewer than five parts, or a fifth part that is not exactly 12 characters long,
            // returns null. A null input throws.
            if (parts.Length < 5)
            {
                return null;
            }
            string value = parts[4];
            if (value.Length != 12)
            {
                return null;
            }
            StringBuilder builder = new StringBuilder();
            // Groups the 12 characters into six pairs joined by colons: "0123456789AB" becomes
            // "01:23:45:67:89:AB".
            for (int i = 0; i < value.Length; i += 2)
            {
                if (builder.Length > 0)
                {
                    builder.Append(":");
                }
                builder.Append(value[i]);
                builder.Append(value[i + 1]);
            }
            return builder.ToString();
        }
    }
}
