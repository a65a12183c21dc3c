/*
 * Backs a license registration form. Each required field's setter raises notices for itself, its
 * validation marker and Enabled, so these refresh as the user types. Validation markers are
 * Visible while a field is invalid and Hidden once it passes. ActivateLicense sends the entered
 * details, then checks the resulting license status and reports failures through ErrorMessage.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using GalmeRex.Lic;

namespace GalmeRex.UserControls.ViewModels
{
    public class RegistrationMV : ViewModelBase
    {
        string _firstName;
        string _lastName;
        string _email;
        string _organization;
        string _serial;
        string _errorMessage;

        public string FirstName
        {
            get { return _firstName; }
            set { _firstName = value; NotifyPropertyChanged("FirstName"); NotifyPropertyChanged("FirstNameValidation"); NotifyPropertyChanged("Enabled"); }
        }
        /// <summary>
        /// Hidden only when the name has a non-whitespace character; null, empty or all-space
        /// values show the marker.
        /// </summary>
        public Visibility FirstNameValidation
        {
            get { if (FirstName == null) { return Visibility.Visible; }
                if (FirstName.Trim().Length > 0) { return Visibility.Hidden; }
                return Visibility.Visible;
            }
        }

        public string LastName
        {
            get { return _lastName; }
            set { _lastName = value; NotifyPropertyChanged("LastName"); NotifyPropertyChanged("LastNameValidation"); NotifyPropertyChanged("Enabled"); }
        }

        public Visibility LastNameValidation
        {            
            get { if (LastName == null) { return Visibility.Visible; }
                if (LastName.Trim().Length > 0) { return Visibility.Hidden; }
                return Visibility.Visible;
            }
        }

        public string Email
        {
            get { return _email; }
            set { _email = value; NotifyPropertyChanged("Email"); NotifyPropertyChanged("EmailValidation"); NotifyPropertyChanged("Enabled"); }
        }
        public Visibility EmailValidation
        {
            get { if (Email == null) { return Visibility.Visible; }
                if (IsValidEmail(Email)) { return Visibility.Hidden; }
                return Visibility.Visible;
            }
        }

        public string Organization
        {
            get { return _organization; }
            set { _organization = value; NotifyPropertyChanged("Organization"); }
        }

        public string Serial
        {
            get { return _serial; }
            set { _serial = value; NotifyPropertyChanged("Serial"); NotifyPropertyChanged("SerialValidation"); NotifyPropertyChanged("Enabled"); }
        }

        /// <summary>
        /// Passes only for exactly eight characters; seven or nine characters show the marker.
        /// </summary>
        public Visibility SerialValidation
        {
            get { if (Serial == null)  { return Visibility.Visible; }
                if (Serial.Length != 8) { return Visibility.Visible; }
                return Visibility.Hidden;
            }
        }

        /// <summary>
        /// True when all four required fields are set, the serial has eight characters, both names
        /// are non-empty and the email passes IsValidEmail; Organization is optional.
        /// </summary>
        public bool Enabled
        {
            get { return (Serial != null &&
                    FirstName != null && 
                    LastName != null && 
                    Email != null && 
                    (Serial.Length == 8 && FirstName.Length > 0 && LastName.Length > 0 && IsValidEmail(Email))); }
        }

        /// <summary>
        /// Clears the previous error, awaits the activation and then reads a fresh ValidateLicense,
        /// returning true only for a Valid status. An activation that completes without a valid
        /// license returns false, and so does a thrown exception, each with its own message in
        /// ErrorMessage.
        /// </summary>
        public async Task<bool> ActivateLicense()
        {
            try
            {
                ErrorMessage = "";
                await ValidateLicense.Activate(FirstName, LastName, Email, Organization, Serial);
                if (new ValidateLicense().LicenseStatus == LicenseStatus.Valid)
                {
                    return true;
                }
                ErrorMessage = "No licence was issued for this serial number.";
            }
            catch (Exception e)
            {
                ErrorMessage = "Could not activate your copy of GalmeRex. " + e.Message;
            }
            return false;
        }

        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; NotifyPropertyChanged("ErrorMessage"); }
        }

        /// <summary>
        /// Accepts the string only when MailAddress parses it and the parsed address equals the
        /// input exactly, so a display-name form with the address in angle brackets is rejected. A
        /// parse exception also gives false.
        /// </summary>
        bool IsValidEmail(string email)
        {
            try
            {
                var addr = new System.Net.Mail.MailAddress(email);
                return addr.Address == email;
            }
            catch
            {
                return false;
            }
        }
    }
}
