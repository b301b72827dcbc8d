/*
 * Holds app-wide settings: the API base URL, which an environment variable can override, a fixed
 * debug flag, a platform check, and a built-in catalogue of industry groups, each with an Italian
 * description and one or two presidents. Logger checks the debug flag before doing anything, and
 * DeviceScreenSize turns the main display's pixel size into device-independent units once, at
 * first use.
 */
using DallaTix.Home.TabGroups;
using DallaTix.Objects.Groups;
using Xamarin.Forms;

namespace DallaTix.Utils
{
    public static class AppConfig
    {
        /// <summary>
        /// Evaluated on every access, so a DALLATIX_BASE_URL environment variable set at run time
        /// applies to the next URL built from it; without it the fixed default is used, and since
        /// that default ends with a slash, endpoint names can be appended directly.
        /// </summary>
        public static string BASE_URL => System.Environment.GetEnvironmentVariable("DALLATIX_BASE_URL") ?? "https://www.industry-union.example/wp-json/app/v1/";

        public static bool DebugMode { 
            // Always false, so every check of it, such as the one in Logger.Print, takes the
            // non-debug path.
            get => false;
        }

        public static bool IsAndroid { 
            // Compares the Xamarin.Forms runtime platform string with the Android constant each
            // time it is read; nothing is cached.
            get => Device.RuntimePlatform == Device.Android; 
        }

        /// <summary>
        /// Built once when the class is first used; each UIPGroup gets a display name, an Italian
        /// description that uses \n for paragraph breaks, and one or two GroupPresident entries,
        /// each a person's name and a company name. The field is public and not readonly, so any
        /// code can replace the array or its elements, and groups keep the order they are declared
        /// in.
        /// </summary>
        public static UIPGroup[] Groups = new UIPGroup[]
        {
            new UIPGroup("Gruppo giovani", "Gruppo di cui fanno parte il titolare, o i figli  del titolare, aventi cariche ovvero ricoprire una funzione all’interno dell’attività aziendale con una età compresa tra i 18 e i 40 anni.",
            new GroupPresident("Carlo Rinaldi", "Rinaldi Meccanica"), new GroupPresident("Fabio Marini", "Marini Impianti")),

            new UIPGroup("Gruppo piccola", "Nel gruppo PMI fanno parte direttamente tutte le aziende che hanno meno di 100 dipendenti iscritte all’Associazione Imprese del Territorio. Rappresenta il gruppo più numeroso dell’Associazione Imprese del Territorio",
            new GroupPresident("Laura Fontana", "Esanastri"), new GroupPresident("Giulio Neri", "Formanova")),

            new UIPGroup("Metalmeccanici produzione Completa",
            "E’ uno dei settori cardine dell’economia provinciale, considerata l’incidenza in termini di valore aggiunto, fatturato e numero di addetti.\nI comparti sono vari, tutti per produzioni d’eccellenza in grado di competere sui mercati internazionali: dai mezzi di trasporto/automotive, alla meccanica.\nI Metalmeccanici si dividono in tre sottogruppi, componentistici, costruzioni complete e impiantisti.",
            new GroupPresident("Riccardo Serra", "Thyssenkrupp"), new GroupPresident("Carlo Rinaldi", "Rinaldi Meccanica")),

            new UIPGroup("Metalmeccanici componentistica",
            "E’ uno dei settori cardine dell’economia provinciale, considerata l’incidenza in termini di valore aggiunto, fatturato e numero di addetti.\nI comparti sono vari, tutti per produzioni d’eccellenza in grado di competere sui mercati internazionali: dai mezzi di trasporto/automotive, alla meccanica.\nI Metalmeccanici si dividono in tre sottogruppi, componentistici, costruzioni complete e impiantisti.",
            new GroupPresident("Enzo Galli", "Soft"), new GroupPresident("Silvia Conti", "HTA")),

            new UIPGroup("Installatori Impianti",
            "E’ uno dei settori cardine dell’economia provinciale, considerata l’incidenza in termini di valore aggiunto, fatturato e numero di addetti.\nI comparti sono vari, tutti per produzioni d’eccellenza in grado di competere sui mercati internazionali: dai mezzi di trasporto/automotive, alla meccanica.\nI Metalmeccanici si dividono in tre sottogruppi, componentistici, costruzioni complete e impiantisti.",
            new GroupPresident("Sergio Marini", "Marini impianti")),

            new UIPGroup("Farmaceutica", "Il settore farmaceutico è ricco i storia e innovazione è un settore storico i cui dati della produzione e del fatturato sono in continua crescita.",
            new GroupPresident("Pietro Gallo", "Laboratori Guidotti"), new GroupPresident("Davide Moretti", "Pharmanutra")),
            
            new UIPGroup("Alimentare", "Si tratta per lo più di aziende di medie o piccole dimensioni dal ginseng al cioccolato che operano con una produzione di nicchia e di alta gamma.",
            new GroupPresident("Franco Villa", "Imet")),

            new UIPGroup("Edile", "Il settore vanta tradizioni antiche nell’ambito dell’Associazione Imprese del Territorio, portandosi appresso un ruolo determinante per lo sviluppo economico locale, che può ancora annoverare imprese in possesso dei requisiti strutturali e professionali necessari per essere competitivi sul mercato.",
            new GroupPresident("Alberto Greco", "Cemes")),

            new UIPGroup("Costruzioni per l’edilizia", "Settore legato all’andamento delle costruzioni, è rappresentante delle aziende che realizzano manufatti per l’edilizia.", new GroupPresident("Claudio Testa", "Knauf")),

            new UIPGroup("Trasporti", "Sono presenti aziende che operano nell’ambito del trasporto pubblico, sia ferroviario sia aereo. Buone prospettive di crescita legate soprattutto all’incremento dei voli dello scalo internazionale G. Galilei di Pisa.",
            new GroupPresident("Paola Rossetti", "Toscana Aereoporti"), new GroupPresident("Mario Longo", "Trenitalia")),

            new UIPGroup("Turismo", "La città di Pisa e la sua provincia sono seconde solo alla provincia di Firenze in tutta la Toscana per numero di visitatori, questo dato indica quanto sia importante tale settore per il sistema economico.",
            new GroupPresident("Chiara Sala", "Terme di Casciana")),

            new UIPGroup("Conciario", "Pisa rappresenta uno dei tre poli nazionali e uno dei più importanti a livello europeo. La produzione di cuoio da suola, nella zona di Ponte a Egola, rappresenta oltre il 90% di quella italiana.",
            new GroupPresident("Ugo Pellegrini", "Consorzio Conciatori")),

            new UIPGroup("Calzaturiero", "Settore nato a stretto contatto il polo conciario specializzandosi nelle produzione per le firme dell’alta moda nazionale e internazionale.",
            new GroupPresident("Anna Vitale", "Augusta shoes")),

            new UIPGroup("Tessile", "Settore storico della Provincia, oggi costituito per lo più da medie o piccole imprese specializzate nell’alta moda.",
            new GroupPresident("Luca Caruso", "Confezioni Aurora")),

            new UIPGroup("Vetro", "La produzione risale al XIX secolo con l’insediamento della grande azienda multinazionale con  la produzione in grande serie di vetro piano per l’edilizia e i mezzi di trasporto, ma esistono anche realtà produttive specializzate nella fabbricazione di prodotti più specifici che richiedono elevata professionalità e competenze.",
            new GroupPresident("Dario Mancini", "Corning pharmaceutica glass")),

            new UIPGroup("Chimica", "Un settore molto diffuso che spazia da aziende di grandi dimensioni ad altre più piccole, specializzate in produzioni particolari.",
            new GroupPresident("Emilio Bruno", "Bruno Group")),

            new UIPGroup("Mobile", "Agli artigiani di una volta che producevano mobili tramite processi di lavorazione individuali e grazie a una manualità che si tramandava per generazioni, si sono sostituite aziende moderne, nel solco di una ricerca della qualità che ha portato il settore mobiliero pisano in evidenza a livello nazionale.",
            new GroupPresident("Filippo Barbieri", "Barbieri&barbieri")),

            new UIPGroup("Grafica", "L’industria grafica è attiva dal settore editoriale al settore della grafica per la produzione di packaging farmaceutico, inizialmente collegato alle richieste aziende locali, ma poi esteso a livello nazionale, Fino alla stampa in serigrafia e digitale di materiale decorativo, utilizzato in svariati campi: dai mezzi di trasporto (auto, automotive, mezzi pubblici) alla moda.",
            new GroupPresident("Tommaso Leone", "Leone editori")),

            new UIPGroup("Servizi alle imprese e al territorio", "I servizi alle imprese e al territorio è composto da enti, società e istituzioni che operano dal settore telefonico alle poste, dalle assicurazioni alle agenzie per il lavoro.",
            new GroupPresident("Ivo Serra", "Vodafone"), new GroupPresident("Nino Ferraro", "Telecom")),

            new UIPGroup("Alta tecnologia", "La realtà dell’alta tecnologia mostra segnali di crescita progressiva. La presenza a Pisa di prestigiosi istituti di ricerca nei settori dell’informatica ha dato origine da un lato alla nascita di nuove aziende del settore e dall’altro al forte richiamo sul nostro territorio di aziende nazionali ed internazionali interessate a progetti innovativi di sviluppo.\nSono presenti oggi, produzioni di tecnologie altamente innovative che trovano applicazione nei settori della robotica, della microelettronica, della ingegneria aerospaziale, dei sistemi di sicurezza nelle telecomunicazioni e nei trasporti e dell’informatica in generale.",
            new GroupPresident("Sandro Lombardi", "IDS"), new GroupPresident("Renato Costa", "Toscana Energia")),

            new UIPGroup("Varie", "È composto da enti, società e istituzioni che operano nel campo della cultura e delle attività legate a una secolare tradizione pisana come quella ippica. Oltre all’assistenza sanitaria privata e altamente specialistica e alla gestione e alla cura di complessi monumentali di valore mondiale.",
            new GroupPresident("Walter Greco", "Casa di cura San Rosssore"))
        };
    }

    /// <summary>
    /// Logging helper whose overloads both end up in the params version, which first checks
    /// AppConfig.DebugMode.
    /// </summary>
    public static class Logger
    {
        const string LOG_TAG = "Conf_Debug_Tag";

        /// <summary>
        /// Passes an empty array rather than null, so the params overload always receives a
        /// non-null args.
        /// </summary>
        public static void Print(string message)
        {
            Print(message, new object[0]);
        }


        /// <summary>
        /// Returns at once when debug mode is off, which with DebugMode fixed to false is every
        /// call.
        /// </summary>
        public static void Print(string message, params object[] args)
        {
            if (!AppConfig.DebugMode)
                return;
        }
    }

    /// <summary>
    /// Screen size in device-independent units, read from the main display when the class is first
    /// used.
    /// </summary>
    public class DeviceScreenSize
    {
        /// <summary>
        /// Pixel width divided by density, truncated toward zero by the int cast; for example 1080
        /// pixels at density 3 gives 360. Being static fields, these keep the first values read, so
        /// later display changes such as rotation are not reflected.
        /// </summary>
        public static int Width = (int)(Xamarin.Essentials.DeviceDisplay.MainDisplayInfo.Width / Xamarin.Essentials.DeviceDisplay.MainDisplayInfo.Density);
        /// <summary>
        /// Same calculation for height; for example 2340 pixels at density 2.75 gives 850.9, stored
        /// as 850.
        /// </summary>
        public static int Height = (int)(Xamarin.Essentials.DeviceDisplay.MainDisplayInfo.Height / Xamarin.Essentials.DeviceDisplay.MainDisplayInfo.Density);
    }
}
