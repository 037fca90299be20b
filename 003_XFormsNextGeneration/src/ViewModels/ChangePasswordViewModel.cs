using Xamarin.Forms;
using XFormsNextGeneration.ViewModels;
using System.Threading.Tasks;

namespace XFormsNextGeneration.ViewModels
{
    /// <summary>
    /// Lets an administrator set, change or clear the admin password. Validation runs only when
    /// Confirm is pressed; the three validation flags start true so no entry shows error colours
    /// before the first attempt.
    /// </summary>
    public class ChangePasswordViewModel : BaseViewModel
    {
        const int MINIMUM_PASSWORD_CHARACTERS = 3;
        /// <summary>
        /// These colours are read from application resources when the view model is built, so the
        /// resource keys must exist by then or construction throws.
        /// </summary>
        readonly Color VALIDATION_ERROR_COLOR = (Color)Application.Current.Resources["CalnoraPrimaryRed"];
        readonly Color PASSWORD_LABEL_COLOR = (Color)Application.Current.Resources["Dark50"];
        readonly Color BORDER_COLOR = (Color)Application.Current.Resources["SettingsButtonBorderColor"];
        bool _newPasswordsMatch = true;
        bool _newPasswordsRequiredLength = true;
        bool _oldPasswordCorrect = true;
        string _password;
        string _confirmPassword;
        bool _showPasswordChars;
        bool _isPassword;

        public ChangePasswordViewModel(INavigation navigation, object launchOption)
        {
            _navigation = navigation;
            // Setting this also sets IsPassword to true, so entries start masked.
            ShowPasswordChars = false;

            // If there's an existing password the old password needs to be provided.
            // If there's no existing password then there's no need to request it - just require
            // a new one to be entered.
            OldPasswordVisible = !string.IsNullOrEmpty(_persistent.GetUserSetting().AdminPassword);
        }

        /// <summary>
        /// Text for header label at top of screen.
        /// </summary>
        public string HeaderText => Resources.SETTINGS_CHANGE_SYSTEM_PASSWORD ;

        /// <summary>
        /// Old system password provided by user.
        /// </summary>
        public string OldPassword { get; set; }

        /// <summary>
        /// Specifies visibility of entry for existing password. If there isn't an existing
        /// password to replace then user needn't be asked for one.
        /// </summary>
        public bool OldPasswordVisible { get; set; }

        /// <summary>
        /// Colour of label for new password related entries dependant upon new password validation results.
        /// </summary>
        /// <value>The new password label colour.</value>
        public Color NewPasswordLabelColor
        {
            get {
                // A single colour covers both new-password rules, so the user sees an error
                // without being told which rule failed.
                if (NewPasswordsMatch && NewPasswordsRequiredLength)
                    return PASSWORD_LABEL_COLOR;
                else
                    return VALIDATION_ERROR_COLOR;
            }
        }

        /// <summary>
        /// Colour of label for existing password entry dependant upon new password validation result.
        /// </summary>
        /// <value>The old password label colour.</value>
        public Color OldPasswordLabelColor
        {
            get
            {
                if (OldPasswordCorrect)
                    return PASSWORD_LABEL_COLOR;
                else
                    return VALIDATION_ERROR_COLOR;
            }
        }

        /// <summary>
        /// Colour of border for new password related entries dependent upon new password validation result.
        /// </summary>
        /// <value>New password entry border colour.</value>
        public Color NewPasswordBorderColor
        {
            get
            {
                if (NewPasswordsMatch && NewPasswordsRequiredLength)
                    return BORDER_COLOR;
                else
                    return VALIDATION_ERROR_COLOR;
            }
        }

        /// <summary>
        /// Colour of border for existing password entry.
        /// </summary>
        /// <value>The old password border colour.</value>
        public Color OldPasswordBorderColor
        {
            get
            {
                if (OldPasswordCorrect)
                    return BORDER_COLOR;
                else
                    return VALIDATION_ERROR_COLOR;
            }
        }

        /// <summary>
        /// Newly provided password.
        /// </summary>
        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
                OnPropertyChanged(nameof(Password));
            }
        }

        /// <summary>
        /// Confirmation of newly provided password.
        /// </summary>
        public string ConfirmPassword
        {
            get
            {
                return _confirmPassword;
            }
            set
            {
                _confirmPassword = value;
                OnPropertyChanged(nameof(ConfirmPassword));
            }
        }

        /// <summary>
        /// Controls whether password characters are shown for visual validation by user.
        /// </summary>
        public bool ShowPasswordChars
        {
            get
            {
                return _showPasswordChars;
            }
            set
            {
                _showPasswordChars = value;
                // IsPassword is always the inverse of ShowPasswordChars; set ShowPasswordChars
                // rather than IsPassword directly to keep them in step.
                IsPassword = !value;
                OnPropertyChanged(nameof(ShowPasswordChars));
            }
        }

        /// <summary>
        /// Controlled by ShowPasswordChars.
        /// </summary>
        public bool IsPassword
        {
            get
            {
                return _isPassword;
            }
            set
            {
                _isPassword = value;
                OnPropertyChanged(nameof(IsPassword));
            }
        }

        /// <summary>
        /// When true indicates that both new password entries have the same characters.
        /// Used to dynamically control colour of visual indicators.
        /// </summary>
        public bool NewPasswordsMatch
        {
            get
            {
                return _newPasswordsMatch;
            }
            set
            {
                _newPasswordsMatch = value;
                // Re-evaluates Confirm, although its CanExecute depends only on IsBusy.
                ConfirmCommand.ChangeCanExecute();
                OnPropertyChanged(nameof(NewPasswordsMatch));
                OnPropertyChanged(nameof(NewPasswordLabelColor));
                OnPropertyChanged(nameof(NewPasswordBorderColor));

            }
        }

        /// <summary>
        /// When true, indicates that the newly provided passwords have at least the required number of characters.
        /// </summary>
        public bool NewPasswordsRequiredLength
        {
            get
            {
                return _newPasswordsRequiredLength;
            }
            set
            {
                _newPasswordsRequiredLength = value;
                OnPropertyChanged(nameof(NewPasswordsRequiredLength));
                OnPropertyChanged(nameof(NewPasswordLabelColor));
                OnPropertyChanged(nameof(NewPasswordBorderColor));
            }
        }

        /// <summary>
        /// When true indicates that the existing password was entered correctly.
        /// </summary>
        public bool OldPasswordCorrect
        {
            get
            {
                return _oldPasswordCorrect;
            }
            set
            {
                _oldPasswordCorrect = value;
                OnPropertyChanged(nameof(OldPasswordCorrect));
                OnPropertyChanged(nameof(OldPasswordLabelColor));
                OnPropertyChanged(nameof(OldPasswordBorderColor));
            }
        }

        Command _confirm;

        /// <summary>
        /// Bound to Confirm button.
        /// </summary>
        /// <value>Confirm Command.</value>
        public Command ConfirmCommand
        {
            get
            {
                // Created lazily and cached so the bound button and SetControlIsBusy refer to the
                // same Command instance.
                _confirm = _confirm ?? new Command(
                    async () => await UpdateAndClose(), () => !IsBusy);
                return _confirm;
            }
        }

        Command _cancel;

        /// <summary>
        /// Bound to Cancel button.
        /// </summary>
        /// <value>Cancel Command.</value>
        public Command CancelCommand
        {
            get
            {
                _cancel = _cancel ?? new Command(
                    async () => await CloseView(), () => !IsBusy);
                return _cancel;
            }
        }

        async Task CloseView()
        {
            // IsBusy is never reset here; the page is expected to close, so both buttons stay
            // disabled for good.
            IsBusy = true;
            await _navigation.PopModalAsync();
        }

        protected override void SetControlIsBusy()
        {
            CancelCommand.ChangeCanExecute();
            ConfirmCommand.ChangeCanExecute();
        }

        async Task UpdateAndClose()
        {
            // The flags are set first so every failing rule turns red at once, rather than only
            // the first one a short-circuited check would reach.
            OldPasswordCorrect = ValidateOldPassword();
            NewPasswordsMatch = PasswordsEqual();
            NewPasswordsRequiredLength = PasswordRequiredLength();

            // The checks are run again rather than reading the flags; both give the same result
            // because nothing changes in between.
            if (ValidateOldPassword()
                 && PasswordRequiredLength()
                 && PasswordsEqual())
            {
                IsBusy = true;
                var userSetting = _persistent.GetUserSetting();
                // An empty or null Password clears the admin password: PasswordRequiredLength lets
                // an empty value through, and two empty entries match.
                userSetting.AdminPassword = Password;
                _persistent.UpdateUserSetting(userSetting);

                if (string.IsNullOrEmpty(Password))
                {
                    // With no password stored, the flag tells the rest of the app not to prompt
                    // for one; a non-empty password turns prompting back on.
                    Application.Current.Properties["DontAskAdminPassword"] = true;
                }
                else
                {
                    Application.Current.Properties["DontAskAdminPassword"] = false;
                }

                // Properties are saved before the modal is popped so the flag survives if the app
                // ends right after closing.
                await Application.Current.SavePropertiesAsync();
                await _navigation.PopModalAsync();
            }
        }

        /// <summary>
        /// With nothing stored, both null and empty old entries pass. For example, stored "" and
        /// entry null fails plain equality but passes the second clause.
        /// </summary>
        bool ValidateOldPassword()
        {
            // If existing password is empty, then this passes validation.
            // If not, then the password entry field must match.
            return (
                (OldPassword == _persistent.GetUserSetting().AdminPassword)
                || (string.IsNullOrEmpty(OldPassword)
                    && string.IsNullOrEmpty(_persistent.GetUserSetting().AdminPassword)));
        }

        bool PasswordsEqual()
        {
            // Ordinal string equality, so the comparison is case-sensitive and null equals only
            // null.
            return _password == _confirmPassword;
        }

        bool PasswordRequiredLength()
        {
            // If the password is empty then change it to nothng.

            if (!string.IsNullOrEmpty(_password) && _password.Length < MINIMUM_PASSWORD_CHARACTERS)
            {
                return false;
            }
            else
                return true;
        }

    }
}
