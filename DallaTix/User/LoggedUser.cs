/*
 * Holds the signed-in user's session as one lazily created shared object. Login copies the token
 * and profile fields from a login response into it and saves the username and password in the
 * preferences store. Logout clears those preferences and drops the shared object, so the next
 * access to Instance builds an empty one. SubscribeToTopic registers push topics and reads
 * CompanyRole, so it needs Login to have run first.
 */
using System;

namespace DallaTix.User
{
    public class LoggedUser
    {
        #region Instance
        private static LoggedUser instance = null;
        public static LoggedUser Instance
        {
            get
            {
                // Created on first access, and again after each Logout.
                if (instance == null)
                { instance = new LoggedUser(); }
                return instance;
            }
        }
        #endregion
        #region Properties
        public string Token { get; private set; }
        public string Id { get; private set; }
        public string Name { get; private set; }
        public string Surname { get; private set; }
        public string Email { get; private set; }
        public string Company { get; private set; }
        public string CompanyRole { get; private set; }
        public string SolvarelRoles { get; private set; }
        public string MerceologicGroup { get; private set; }
        public string UipReferrer { get; private set; }
        public string UipGroups { get; private set; }
        public string QrCode
        {
            get
            {
                // Example: Company "Co", Name "A", Surname "B", Id "7" gives "Co, A B, 7"; a null
                // part becomes empty text.
                return $"{Company}, {Name} {Surname}, {Id}";
            }
        }
        #endregion
        #region Constructors
        private LoggedUser()
        { }
        #endregion
        #region Functions
        public void Login(string username,string password, Login.LoginResponseModel model)
        {
            // The credentials are stored before the response is read, so they stay saved even if
            // reading model.user throws.
            Preferences.PreferencesManager.Instance.Username = username;
            Preferences.PreferencesManager.Instance.Password = password;
            this.Token = model.token;
            Login.UserResponseModel user = model.user;
            this.Id = user.id;
            this.Name = user.first_name;
            this.Surname = user.last_name;
            this.Email = user.user_email;
            this.Company = user.azienda;
            this.CompanyRole = user.ruolo_in_azienda;
            this.SolvarelRoles = user.ruoli_in_solvarel;
            this.MerceologicGroup = user.gruppo_merceologico;
            this.UipReferrer = user.funzionario_uip_referente;
            this.UipGroups = user.gruppi_di_appartenenza_uip;
        }
        public void Logout()
        {
            Preferences.PreferencesManager.Instance.Clear();
            // Only the static reference is cleared: a caller still holding the old object keeps
            // its fields.
            LoggedUser.instance = null;
        }
        public void SubscribeToTopic()
        {
            if (Utils.AppConfig.DebugMode)
            {
                Xamarin.Forms.DependencyService.Get<Helpers.IFirebaseTopics>().Subscribe("developer");
            }
            Xamarin.Forms.DependencyService.Get<Helpers.IFirebaseTopics>().Subscribe("general");
            // With no role, only "general" and, in debug mode, "developer" are subscribed.
            if (CompanyRole == null) return;
            // Example: "Sales Manager" becomes the topic "SALES-MANAGER".
            string topic = CompanyRole.ToUpper().Replace(" ", "-");
            Utils.Logger.Print("Subscribe to topic {0}", topic);
            Xamarin.Forms.DependencyService.Get<Helpers.IFirebaseTopics>().Subscribe(topic);
        }
        #endregion
    }
}
