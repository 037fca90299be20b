/*
 * A header control that exposes a colour, two flags and two commands as bindable properties. Each
 * CLR setter stores its value and then calls UpdateBindings, which re-raises change notifications
 * for the colour and both flags and makes OCGrid recompute its layout. The checkbox handler writes
 * the checked state into OfflineCommissioningActive, so it follows the same setter path. Assigning
 * ToggleDetailsTapCommand also inverts OptionsVisible.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XFormsNextGeneration.CustomComponents
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OfflineCommissioningHeader
    {
        public static readonly BindableProperty HeaderColourProperty =
            BindableProperty.Create(
                nameof(HeaderColour),
                typeof(Color),
                typeof(OfflineCommissioningHeader));

        public static readonly BindableProperty OptionsVisibleProperty =
            BindableProperty.Create(
                nameof(OptionsVisible),
                typeof(bool),
                typeof(OfflineCommissioningHeader));

        public static readonly BindableProperty OfflineCommissioningActiveProperty =
            BindableProperty.Create(
                nameof(OfflineCommissioningActive),
                typeof(bool),
                typeof(OfflineCommissioningHeader));

        public static readonly BindableProperty ShowDetailTapCommandProperty =
            BindableProperty.Create(
                nameof(ShowDetailTapCommand),
                typeof(Command),
                typeof(DashboardButton)
            );

        public static readonly BindableProperty ToggleDetailsTapCommandProperty =
            BindableProperty.Create(
                nameof(ToggleDetailsTapCommand),
                typeof(Command),
                typeof(DashboardButton)
            );

        public OfflineCommissioningHeader()
        {
            // This must run before any setter calls UpdateBindings, because OCGrid is a named
            // element that the XAML creates here.
            InitializeComponent();
        }

        public Color HeaderColour
        {
            get => (Color)GetValue(HeaderColourProperty);
            set
            {
                SetValue(HeaderColourProperty, value);
                UpdateBindings();
            }
        }

        public bool OptionsVisible
        {
            get => (bool) GetValue(OptionsVisibleProperty);
            set
            {
                SetValue(OptionsVisibleProperty, value);
                UpdateBindings();
            }
        }

        public bool OfflineCommissioningActive
        {
            get => (bool)GetValue(OfflineCommissioningActiveProperty);
            set
            {
                SetValue(OfflineCommissioningActiveProperty, value);
                UpdateBindings();
            }
        }

        public Command ShowDetailTapCommand
        {
            get => (Command)GetValue(ShowDetailTapCommandProperty);
            set
            {
                SetValue(ShowDetailTapCommandProperty, value);
                UpdateBindings();
            }
        }

        public Command ToggleDetailsTapCommand
        {
            get => (Command)GetValue(ToggleDetailsTapCommandProperty);
            set
            {
                SetValue(ToggleDetailsTapCommandProperty, value);
                // Each assignment flips the flag, so setting the command twice returns
                // OptionsVisible to its earlier value. The flip goes through the OptionsVisible
                // setter, so UpdateBindings runs once there and again below.
                OptionsVisible = !OptionsVisible;
                UpdateBindings();
            }
        }

        private void CheckBox_OnCheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            // e.Value is the new checked state. Routing it through the property setter triggers
            // UpdateBindings, so the header refreshes.
            OfflineCommissioningActive = e.Value;
        }

        /// <summary>
        /// This is public so callers can refresh the header after changing state elsewhere. It
        /// notifies the colour and the two flags only, not the two command properties.
        /// </summary>
        public void UpdateBindings()
        {
            OnPropertyChanged(nameof(OptionsVisible));
            OnPropertyChanged(nameof(HeaderColour));
            OnPropertyChanged(nameof(OfflineCommissioningActive));
            // This runs after the notifications so the grid re-measures against the updated
            // visibility and colour values.
            OCGrid.ForceLayout();
        }
    }
}
