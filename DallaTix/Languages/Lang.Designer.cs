namespace DallaTix.Languages {
    /// <summary>
    ///   Classe di risorsa fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Lang {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Lang() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DallaTix.Languages.Lang", typeof(Lang).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite utilizzando questa classe di risorse fortemente tipizzata.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AppName {
            get {
                return ResourceManager.GetString("AppName", resourceCulture);
            }
        }
        
        internal static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        internal static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
        
        internal static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        internal static string ServerErrorMessage {
            get {
                return ResourceManager.GetString("ServerErrorMessage", resourceCulture);
            }
        }
        
        internal static string OpenPdf {
            get {
                return ResourceManager.GetString("OpenPdf", resourceCulture);
            }
        }
        
        internal static string InsertData {
            get {
                return ResourceManager.GetString("InsertData", resourceCulture);
            }
        }
        
        internal static string Username {
            get {
                return ResourceManager.GetString("Username", resourceCulture);
            }
        }
        
        internal static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }
        
        internal static string Login {
            get {
                return ResourceManager.GetString("Login", resourceCulture);
            }
        }
        
        internal static string LoginNoAccount {
            get {
                return ResourceManager.GetString("LoginNoAccount", resourceCulture);
            }
        }
        
        internal static string EmptyFieldError {
            get {
                return ResourceManager.GetString("EmptyFieldError", resourceCulture);
            }
        }
        
        internal static string LoginInProgress {
            get {
                return ResourceManager.GetString("LoginInProgress", resourceCulture);
            }
        }
        
        internal static string TitleNews {
            get {
                return ResourceManager.GetString("TitleNews", resourceCulture);
            }
        }
        
        internal static string TitleConventions {
            get {
                return ResourceManager.GetString("TitleConventions", resourceCulture);
            }
        }
        
        internal static string TitleProfile {
            get {
                return ResourceManager.GetString("TitleProfile", resourceCulture);
            }
        }
        
        internal static string TitleGroups {
            get {
                return ResourceManager.GetString("TitleGroups", resourceCulture);
            }
        }
        
        internal static string DownloadInProgress {
            get {
                return ResourceManager.GetString("DownloadInProgress", resourceCulture);
            }
        }
        
        internal static string TitleFilters {
            get {
                return ResourceManager.GetString("TitleFilters", resourceCulture);
            }
        }
        
        internal static string FilterNews {
            get {
                return ResourceManager.GetString("FilterNews", resourceCulture);
            }
        }
        
        internal static string FilterEvents {
            get {
                return ResourceManager.GetString("FilterEvents", resourceCulture);
            }
        }
        
        internal static string FilterServices {
            get {
                return ResourceManager.GetString("FilterServices", resourceCulture);
            }
        }
        
        internal static string FilterFormation {
            get {
                return ResourceManager.GetString("FilterFormation", resourceCulture);
            }
        }
        
        internal static string FilterAnnouncements {
            get {
                return ResourceManager.GetString("FilterAnnouncements", resourceCulture);
            }
        }
        
        internal static string ActiveFilters {
            get {
                return ResourceManager.GetString("ActiveFilters", resourceCulture);
            }
        }
        
        internal static string AnnouncementDetailDateFromTo {
            get {
                return ResourceManager.GetString("AnnouncementDetailDateFromTo", resourceCulture);
            }
        }
        
        internal static string AnnouncementDetailDateFromToExhaustion {
            get {
                return ResourceManager.GetString("AnnouncementDetailDateFromToExhaustion", resourceCulture);
            }
        }
        
        internal static string AnnouncementDetailDateFrom {
            get {
                return ResourceManager.GetString("AnnouncementDetailDateFrom", resourceCulture);
            }
        }
        
        internal static string AnnouncementDetailDateTo {
            get {
                return ResourceManager.GetString("AnnouncementDetailDateTo", resourceCulture);
            }
        }
        
        internal static string President {
            get {
                return ResourceManager.GetString("President", resourceCulture);
            }
        }
        
        internal static string VicePresident {
            get {
                return ResourceManager.GetString("VicePresident", resourceCulture);
            }
        }
        
        internal static string CompanyRoleText {
            get {
                return ResourceManager.GetString("CompanyRoleText", resourceCulture);
            }
        }
        
        internal static string SolvarelRolesText {
            get {
                return ResourceManager.GetString("SolvarelRolesText", resourceCulture);
            }
        }
        
        internal static string ConfirmLogout {
            get {
                return ResourceManager.GetString("ConfirmLogout", resourceCulture);
            }
        }
        
        internal static string ProfileData {
            get {
                return ResourceManager.GetString("ProfileData", resourceCulture);
            }
        }
        
        internal static string UnionRole {
            get {
                return ResourceManager.GetString("UnionRole", resourceCulture);
            }
        }
        
        internal static string UIPReferrer {
            get {
                return ResourceManager.GetString("UIPReferrer", resourceCulture);
            }
        }
        
        internal static string UIPOther {
            get {
                return ResourceManager.GetString("UIPOther", resourceCulture);
            }
        }
        
        internal static string NoWebContents {
            get {
                return ResourceManager.GetString("NoWebContents", resourceCulture);
            }
        }
    }
}
