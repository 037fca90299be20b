/*
 * Builds the scanned-gateway page entirely in code: a header, then a scrolling column of info
 * groups, then an update prompt and two action buttons pinned under it. Almost every text, colour,
 * visibility flag and command is bound by property name to the page's binding context. The one
 * exception is the connection group's expandable details, which bind to the page's own
 * DetailsVisible. Those details hold nine numbered rows and a bold status label. Font sizes differ
 * by platform through SetPlatformFontSize. Colours and sizes come from GetStaticResource, which
 * tries the page dictionary before the application's.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using XFormsNextGeneration.CustomComponents;
using XFormsNextGeneration.CustomRenderers;
using XFormsNextGeneration.ViewModels;

using AppResources = XFormsNextGeneration.Resources;

namespace XFormsNextGeneration.Views
{
    /// <summary>
    /// A view showing the details of a scanned gateway.
    /// </summary>
    public partial class ScannedGatewayView : ContentPage
    {
        /// <summary>
        /// Assigned once by InitializeComponent, whereas every other view it builds stays a local.
        /// </summary>
        private StackLayout UpdateButtonLayout;
        private MaterialButton updateButton;
        private MaterialButton secondaryButton;
        private MaterialButton primaryButton;

        /// <summary>
        /// Builds the whole page in code; bindings resolve against the page's binding context,
        /// except the details visibility, which binds to this page.
        /// </summary>
        private void InitializeComponent()
        {
            Title = AppResources.COMMISSION_GATEWAY_TITLE;

            var labelStyle = new Style(typeof(Label));
            labelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = GetStaticResource("NormalTextSize") });
            labelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = GetStaticResource("Dark50") });
            labelStyle.Setters.Add(new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Start });
            labelStyle.Setters.Add(new Setter { Property = Label.VerticalTextAlignmentProperty, Value = TextAlignment.Start });
            labelStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Start });
            Resources.Add("LabelStyle", labelStyle);

            var rootLayout = new StackLayout
            {
                BackgroundColor = (Color)GetStaticResource("ViewBackground"),
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var header = new HeaderGroup();
            header.SetValue(HeaderGroup.TextLine1Property, AppResources.IMX1_GATEWAY);
            header.SetBinding(HeaderGroup.TextLine2Property, "IDLabelText");
            header.SetBinding(HeaderGroup.TextLine3Property, "GatewayStatusText");
            header.SetBinding(HeaderGroup.TextLine3ColorProperty, "GatewayStatusTextColour");
            rootLayout.Children.Add(header);

            var bodyLayout = new StackLayout { VerticalOptions = LayoutOptions.FillAndExpand };

            var scrollView = new ScrollView { Margin = new Thickness(24, 16, 24, 0) };
            var infoLayout = new StackLayout();

            var gatewayInfo = new InfoGroup();
            gatewayInfo.SetValue(InfoGroup.ImageResourceIdProperty, "XFormsNextGeneration.Resources.icon_gateway_info.svg");
            gatewayInfo.SetValue(InfoGroup.HeaderText1Property, AppResources.HARDWARE_ID);
            gatewayInfo.SetBinding(InfoGroup.ContentText1Property, "GatewayIDText");
            gatewayInfo.SetValue(InfoGroup.HeaderText2Property, AppResources.FIRMWARE);
            gatewayInfo.SetBinding(InfoGroup.ContentText2Property, "FirmwareText");
            gatewayInfo.SetValue(InfoGroup.HeaderText3Property, AppResources.DATE_ADDED);
            gatewayInfo.SetBinding(InfoGroup.ContentText3Property, "DateAddedText");
            infoLayout.Children.Add(gatewayInfo);

            var locationInfo = new InfoGroup { Margin = new Thickness(0, 16, 0, 0) };
            locationInfo.SetValue(InfoGroup.ImageResourceIdProperty, "XFormsNextGeneration.Resources.icon_location_info.svg");
            locationInfo.SetValue(InfoGroup.HeaderText1Property, AppResources.GATEWAY);
            locationInfo.SetBinding(InfoGroup.ContentText1Property, "GatewayText");
            locationInfo.SetValue(InfoGroup.HeaderText2Property, AppResources.LOCATION);
            locationInfo.SetBinding(InfoGroup.ContentText2Property, "GatewayLocation");
            infoLayout.Children.Add(locationInfo);

            var problemGrid = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                Margin = new Thickness(0, 16, 0, 0),
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(58) },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };
            problemGrid.SetBinding(VisualElement.IsVisibleProperty, "ConnectionProblemVisible");

            var problemIcon = new SKIcon
            {
                Margin = new Thickness(10, 0, 0, 0),
                HeightRequest = (double)GetStaticResource("IconSize"),
                WidthRequest = (double)GetStaticResource("IconSize"),
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Start
            };
            problemIcon.SetValue(SKIcon.ResourceIdProperty, "XFormsNextGeneration.Resources.ic_status_danger.svg");
            problemIcon.SetValue(SKIcon.TintColorProperty, Color.Red);
            Grid.SetRow(problemIcon, 0);
            Grid.SetColumn(problemIcon, 0);
            problemGrid.Children.Add(problemIcon);

            var problemLabel = new Label
            {
                TextColor = (Color)GetStaticResource("Dark50"),
                Margin = new Thickness(0)
            };
            problemLabel.SetBinding(Label.TextProperty, "ConnectionProblemText");
            Grid.SetRow(problemLabel, 0);
            Grid.SetColumn(problemLabel, 1);
            problemGrid.Children.Add(problemLabel);
            infoLayout.Children.Add(problemGrid);

            var connectionInfo = new InfoGroup { Margin = new Thickness(0, 16, 0, 0) };
            connectionInfo.SetBinding(VisualElement.IsVisibleProperty, "ConnectionRowVisible");
            connectionInfo.SetBinding(InfoGroup.ImageResourceIdProperty, "ConnectionStatusIcon");
            connectionInfo.SetBinding(InfoGroup.TintColorProperty, "TintColor");
            connectionInfo.SetBinding(InfoGroup.RotateAngleProperty, "RefreshGraphicAngle");
            connectionInfo.SetValue(InfoGroup.HeaderText1Property, AppResources.STATUS);
            connectionInfo.SetBinding(InfoGroup.ContentText1Property, "StatusText");
            connectionInfo.SetValue(InfoGroup.HeaderText2Property, AppResources.CONNECTION);
            connectionInfo.SetBinding(InfoGroup.ContentText2Property, "NetworkNameText");

            var detailsLayout = new StackLayout();
            detailsLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("DetailsVisible", source: this));
            for (int index = 1; index <= 9; index++)
            {
                detailsLayout.Children.Add(CreateDetailRow(index, index >= 4));
            }

            var statusLabel = new Label
            {
                Margin = new Thickness(0),
                TextColor = (Color)GetStaticResource("Dark50"),
                FontAttributes = FontAttributes.Bold
            };
            statusLabel.SetBinding(Label.TextProperty, "GatewayStatusString");
            statusLabel.SetBinding(VisualElement.IsVisibleProperty, "GatewayStatusStringVisible");
            detailsLayout.Children.Add(statusLabel);

            connectionInfo.SetValue(InfoGroup.DetailsProperty, new ContentView { Content = detailsLayout });
            infoLayout.Children.Add(connectionInfo);

            scrollView.Content = infoLayout;
            bodyLayout.Children.Add(scrollView);

            UpdateButtonLayout = new StackLayout
            {
                StyleId = "UpdateButtonLayout",
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(20, 0, 20, 10),
                Spacing = 0
            };
            UpdateButtonLayout.SetBinding(VisualElement.IsVisibleProperty, "UpdateButtonVisible");

            var configChangedLabel = new Label
            {
                Text = AppResources.GATEWAY_CONFIG_HAS_CHANGED,
                TextColor = Color.Black,
                HorizontalOptions = LayoutOptions.Center
            };
            SetPlatformFontSize(configChangedLabel, Label.FontSizeProperty, NamedSize.Medium, NamedSize.Small);
            UpdateButtonLayout.Children.Add(configChangedLabel);

            updateButton = new MaterialButton
            {
                StyleId = "updateButton",
                HeightRequest = 44,
                HorizontalOptions = LayoutOptions.Center
            };
            updateButton.SetBinding(Button.TextProperty, "UpdateButtonText");
            SetPlatformFontSize(updateButton, Button.FontSizeProperty, NamedSize.Medium, NamedSize.Small);
            updateButton.SetBinding(Button.CommandProperty, "UpdateButtonPress");
            updateButton.SetValue(MaterialButton.ButtonStyleProperty, MaterialButton.MaterialButtonStyle.Secondary);
            UpdateButtonLayout.Children.Add(updateButton);
            bodyLayout.Children.Add(UpdateButtonLayout);

            var buttonGrid = new Grid
            {
                Margin = new Thickness(30, 0, 30, 30),
                ColumnSpacing = 0,
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };

            secondaryButton = new MaterialButton
            {
                StyleId = "secondaryButton",
                Margin = new Thickness(0, 0, 10, 0),
                HeightRequest = 58,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            secondaryButton.SetBinding(Button.TextProperty, "SecondaryButtonText");
            secondaryButton.SetBinding(Button.CommandProperty, "SecondaryButtonPress");
            secondaryButton.SetBinding(VisualElement.IsVisibleProperty, "GatewayIsCommissioned");
            Grid.SetColumn(secondaryButton, 0);
            SetPlatformFontSize(secondaryButton, Button.FontSizeProperty, NamedSize.Large, null);
            secondaryButton.SetValue(MaterialButton.ButtonStyleProperty, MaterialButton.MaterialButtonStyle.Secondary);
            buttonGrid.Children.Add(secondaryButton);

            primaryButton = new MaterialButton
            {
                StyleId = "primaryButton",
                HeightRequest = 58,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            primaryButton.SetBinding(Button.TextProperty, "PrimaryButtonText");
            primaryButton.SetBinding(Button.CommandProperty, "PrimaryButtonPress");
            Grid.SetColumn(primaryButton, 1);
            SetPlatformFontSize(primaryButton, Button.FontSizeProperty, NamedSize.Large, null);
            primaryButton.SetValue(MaterialButton.ButtonStyleProperty, MaterialButton.MaterialButtonStyle.Primary);
            buttonGrid.Children.Add(primaryButton);

            bodyLayout.Children.Add(buttonGrid);
            rootLayout.Children.Add(bodyLayout);

            Content = rootLayout;
        }

        /// <summary>
        /// Binds one detail row to the view-model properties that carry its number; for index 5 it
        /// reads DetailRowLabel5, DetailRowInfoLabel5, DetailRowVisible5 and FontAttributes5.
        /// InitializeComponent calls it for 1 to 9 in order, so row n is the nth child of the
        /// details block.
        /// </summary>
        private static LeftRightText CreateDetailRow(int index, bool hasFontAttributes)
        {
            var row = new LeftRightText();
            row.SetBinding(LeftRightText.RightTextProperty, "DetailRowInfoLabel" + index);
            row.SetBinding(LeftRightText.LeftTextProperty, "DetailRowLabel" + index);
            row.SetBinding(VisualElement.IsVisibleProperty, "DetailRowVisible" + index);
            // Only rows 4 to 9 bind a font-attributes property; rows 1 to 3 keep the row's
            // default.
            if (hasFontAttributes)
            {
                row.SetBinding(LeftRightText.RightTextFontAttributesProperty, "FontAttributes" + index);
            }
            return row;
        }

        /// <summary>
        /// A null size, or any platform other than iOS or Android, leaves the property at its
        /// default. Passing null for Android keeps the default size there.
        /// </summary>
        private static void SetPlatformFontSize(BindableObject element, BindableProperty fontSizeProperty, NamedSize? iOSSize, NamedSize? androidSize)
        {
            NamedSize? size = null;
            if (Device.RuntimePlatform == Device.iOS)
            {
                size = iOSSize;
            }
            else if (Device.RuntimePlatform == Device.Android)
            {
                size = androidSize;
            }

            if (size.HasValue)
            {
                // GetNamedSize is given the element's runtime type, so a Button and a Label asked
                // for the same NamedSize can get different point sizes.
                element.SetValue(fontSizeProperty, Device.GetNamedSize(size.Value, element.GetType()));
            }
        }

        /// <summary>
        /// Looks in the page's own resources first, then the application's. A key found in neither
        /// makes the application dictionary lookup throw, so every key used above must exist in one
        /// of them.
        /// </summary>
        private object GetStaticResource(string key)
        {
            if (Resources.TryGetValue(key, out object value))
            {
                return value;
            }
            return Application.Current.Resources[key];
        }
    }
}
