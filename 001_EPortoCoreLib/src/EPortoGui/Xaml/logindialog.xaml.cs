/*
 * Login window that collects a username and password, checks them locally and raises LoginClick
 * for whoever performs the actual login. Init prefills the fields and the save option from
 * User.Instance when the window loads. Username, Password and PasswordValíd raise PropertyChanged
 * so the XAML can bind to them, while the password box is copied into Password by hand. Login runs
 * from the login button or the Return key, and Show always returns null, so results reach the
 * caller only through LoginClick.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using EPortoCoreLib.Classes;
using System.ComponentModel;

namespace EPortoGui.Xaml
{
    /// <summary>
    /// Interaction logic for LoginDialog.xaml
    /// </summary>
    public partial class LoginDialog : Window, EPortoGui.Interfaces.ILoginDialog, INotifyPropertyChanged
    {
        public LoginDialog()
        {
            InitializeComponent();
        }

        User user;
        public User User
        {
            get { return user; }
            set { user = value; }
        }

        /// <summary>
        /// The setter raises PropertyChanged, so values set in code, as Init does, show in the
        /// bound controls.
        /// </summary>
        string username;
        public string Username
        {
            get { return username; }
            set
            {
                username = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs("Username"));
            }
        }

        string password;
        public string Password
        {
            get { return password; }
            set
            {
                password = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs("Password"));
            }
        }

        /// <summary>
        /// Starts true so the password is not shown as invalid before anything is entered.
        /// </summary>
        bool passwordValíd = true;

        public bool PasswordValíd
        {
            get { return passwordValíd; }
            set
            {
                passwordValíd = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs("PasswordValíd"));
            }
        }

        /// <summary>
        /// Stored only in the checkbox, not in a field, so it reads and writes whatever the control
        /// currently shows.
        /// </summary>
        public bool SaveCredentials
        {
            get
            {
                return this.checkboxSaveCreds.IsChecked.Value;
            }
            set
            {
                this.checkboxSaveCreds.IsChecked = value;
            }
        }

        private void Init()
        {
            // The shared User.Instance supplies the stored credentials; the dialog's own User
            // property is not used here.
            var loggedUser = User.Instance;
            this.Username = loggedUser.Credentials.Username;
            this.Password = loggedUser.Credentials.Password;
            this.SaveCredentials = loggedUser.SaveCredentials;
        }

        public event EventHandler LoginClick;
        /// <summary>
        /// Checks run in order: empty fields first, then the username as an e-mail and the password
        /// format; LoginClick fires only if all pass, and the dialog neither closes nor contacts
        /// anything itself.
        /// </summary>
        public void OnLoginClick()
        {
            try
            {
                // Eingabe prüfen
                if (string.IsNullOrEmpty(Username) || string.IsNullOrEmpty(Password))
                {
                    Notify.ShowErrorMsgAddin(ResourcesProvider.MessageStore.Get("NOTF_USERNAME_OR_PASSWORD_EMPTY"));
                    return;
                }
                var emailValide = StringHelper.ValidateEMail(this.Username);
                var passwordValide = StringHelper.ValidatePassword(this.Password);
                if (!emailValide || !passwordValide)
                {
                    Notify.ShowErrorMsgAddin(ResourcesProvider.MessageStore.Get("NOTF_USERNAME_OR_PASSWORD_INVALID"));
                    return;
                }

                if (LoginClick != null)
                {
                    LoginClick(this, new EventArgs());
                }
            }
            catch (ArgumentNullException ex)
            {
                Log.Warn(ex);
                Notify.ShowErrorMsgAddin(ResourcesProvider.MessageStore.Get("NOTF_USERNAME_OR_PASSWORD_INVALID"));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, e);
            }
        }

        private void passwordBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // PasswordBox.Password cannot be data-bound in WPF, so the value is copied here when
            // the box loses focus.
            this.Password = this.passwordBox.Password;
            // An empty password leaves PasswordValíd unchanged, so clearing the box does not flag
            // it.
            if (!string.IsNullOrEmpty(this.Password))
            {
                PasswordValíd = StringHelper.ValidatePassword(Password);
            }
        }

        private void btn_register_Click(object sender, RoutedEventArgs e)
        {
            NetHelper.OpenUrlByName("LINK_REGISTRATION");
        }

        private void btn_password_forgotten_Click(object sender, RoutedEventArgs e)
        {
            NetHelper.OpenUrlByName("LINK_LOST_PASSWORD");
        }

        private void btn_login_Click(object sender, RoutedEventArgs e)
        {
            OnLoginClick();

        }

        private void btn_cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Init();
            if (this.ParentTop > 0 || this.ParentLeft > 0 || this.ParentRight > 0 || this.ParentBottom > 0)
            {
                this.Top = (this.ParentBottom + this.ParentTop) / 2 - this.ActualHeight / 2;
                this.Left = (this.ParentRight + this.ParentLeft) / 2 - this.ActualWidth / 2;
            }
        }

        private void Window_Closed(object sender, EventArgs e)
        {

        }
        private void Window_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Return triggers the same path as the login button, using the Password copied at the
            // password box's last focus loss.
            if (e.Key == System.Windows.Input.Key.Return)
            {
                OnLoginClick();
            }
        }
        public object Show()
        {
            ModalWindow.ShowModal(this);
            return null;
        }

        public double ParentTop
        {
            get;
            set;
        }

        public double ParentLeft
        {
            get;
            set;
        }

        public double ParentRight
        {
            get;
            set;
        }

        public double ParentBottom
        {
            get;
            set;
        }
    }
}
