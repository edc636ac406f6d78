/*
 * Builds a random three-part phrase by drawing one entry from each of three static word lists and
 * joining them with spaces. getPhrase picks a verb phrase, then a noun phrase, then a closing
 * complement. Each pick is its own independent call to a single shared Random, so any combination
 * of the three lists can come out and consecutive calls may repeat. The word lists and the
 * generator are all static, so every instance draws from the same data and advances the same
 * random sequence. An instance needs no setup before getPhrase is called.
 */
using System;

namespace Obvono
{
    /// <summary>
    /// Has no instance fields, so any number of instances behave the same and share one random
    /// sequence through the static generator.
    /// </summary>
    public class PhraseData
    {
        /// <summary>
        /// Does nothing, because the word arrays and the generator are static fields that the
        /// runtime initializes before the first instance exists, so an instance is usable as soon
        /// as it is constructed.
        /// </summary>
        public PhraseData()
        {
        }

        /// <summary>
        /// Returns a new phrase on each call and stores nothing, so a caller that needs the same
        /// phrase again must keep the returned string. The result is never null or empty because
        /// every list holds only non-empty entries.
        /// </summary>
        public string getPhrase()
        {
            // Next(n) yields an index from 0 to n - 1, so every element is reachable and the index
            // never runs past the end. An empty array would make Next return 0, and indexing it
            // would throw IndexOutOfRangeException. Every verb entry starts with a capital letter,
            // which makes the whole phrase start like a sentence.
            string verb = verbs[rand.Next(verbs.Length)];
            // Drawn independently of the verb, so a noun that appears twice in the list is twice
            // as likely to be picked as one that appears once.
            string noun = nouns[rand.Next(nouns.Length)];
            // The three picks are independent of each other, so any complement can follow any
            // noun.
            string comp = comps[rand.Next(comps.Length)];
            // The array fixes the order verb, noun, complement. Verb entries that end in a
            // preposition, such as "Convergere su", read on into whatever noun follows.
            string[] words = { verb, noun, comp };
            // Join puts one space between consecutive elements and none at the ends, and
            // multi-word entries keep their inner spaces, so the result may hold many words.
            // Example: the picks "Progettare", "spazi aperti" and "sostenibili" give "Progettare
            // spazi aperti sostenibili".
            return string.Join(" ", words);
        }

        /// <summary>
        /// Noun phrases, mostly plural, that fill the middle slot. Entries may contain spaces,
        /// hyphens or an apostrophe, and the \' escape and a plain ' produce the same character in
        /// a C# string. "palinsesti" appears twice, so it is drawn twice as often as a single
        /// entry.
        /// </summary>
        private static string[] nouns = { "linee", "cavedi", "piazze", "quartieri", "riverberi", "centri commerciali", "terrapieni", 
            "giochi di luce", "landmark", "aree relax", "falde", "spazi comuni", "aree-cuscinetto", "palazzi per uffici", "stanze", 
            "soglie", "piazzali", "nodi di scambio", "obelischi", "sale conferenze", "tubi", "standard abitativi", "vani ascensore", 
            "divisori", "limiti", "piani", "strutture architravate", "prefabbricati", "abbaini", "forme", "scorci", "mappe", "varchi", 
            "centri urbani", "gradini", "corridoi", "infrastrutture", "unità abitative", "corti", "dispositivi", "segni urbani", "slarghi", 
            "alberi", "barriere", "meta-strutture", "vani", "pianerottoli", "cortili", "pallet", "contrafforti", "auditorium", "spazi di co-working", 
            "archetipi", "case verdi", "vie di fuga", "architetture", "posti auto", "campanili", "open-space", "controsoffitti", "pilastri", "caseggiati", 
            "aree", "atrii d\'ingresso", "pareti", "rapporti", "abitacoli", "itinerari", "solidi", "sottoscala", "spazi", "tralicci", "scatole", "centri polifunzionali", 
            "tipologie", "ambienti", "poli culturali", "progetti", "database", "slittamenti", "visuali", "spazi serventi", "vapordotti", "modelli", "orti urbani", 
            "rivestimenti", "strutture-ponte", "soppalchi", "quotidianità", "tramezzi", "doppie altezze", "appartamenti", "villaggi", "aiuole", "ecomostri", "porosità", 
            "edifici", "prototipi", "elementi", "prospettive", "percorsi", "modelli di housing", "brani di città", "superfici", "segni", "punti di vista", "mediateche", 
            "strumenti urbanistici", "strutture", "terrazze", "volumi", "poli infrastrutturali", "passaggi", "viadotti", "viste", "poli multifunzionali", "tensostrutture", 
            "distretti commerciali", "filtri", "piazzette", "indici", "serramenti", "centri direzionali", "quinti paesaggi", "uffici", "gerarchie", "fondamenta", "corpi tecnici", 
            "riferimenti spaziali", "tessuti", "forme insediative", "sistemi di viabilità", "pratiche informali", "diagrammi", "palinsesti", "riflessioni progettuali", "skyline", 
            "sedute", "pannelli", "punti luce", "sezioni", "profili", "cornici", "murature", "alberate", "scale a chiocciola", "living", "loft", "atelier", "terrazzamenti", 
            "grattacieli", "torri", "piastre", "contenitori", "zone urbanistiche", "poli", "poggioli", "pavimenti", "passavivande", "monolocali", "duplex", "parcheggi", 
            "scale antincendio", "aree periurbane", "identità", "centri storici", "periferie", "isolati", "complessi edilizi", "nodi infrastrutturali", "hub commerciali", "strumenti contemporanei per le città", 
            "un BIM per le architetture", "un GIS per i territori", "contesti di vita", "musei", "paesaggi costieri", "percorsi museali", "territorialità", "città-territorio", "network", "paradigmi spaziali", 
            "progetti pilota", "luoghi", "non-luoghi", "utopie", "eterotopie", "luoghi immaginari", "piste ciclabili", "isole", "isole ambientali", "corridoi ambientali", "tematiche", "problematiche", "portali", 
            "accessi", "vie d\'accesso", "sistemi", "insenature", "costellazioni di insediamenti", "panchine", "mondi figurativi", "palinsesti", "traversi", "mobilità", "montanti", "ponteggi", "discontinuità", 
            "atteggiamenti progettuali", "continuità", "modelli di vita", "centralità", "visioni", "moltitudini", "aspetti", "forme architettoniche", "forme urbane", "forme territoriali", "tipologie di arredi", 
            "tipologie edilizie", "tipologie urbane", "tipologie architettoniche", "tipologie di spazio", "paradigmi urbani", "spazialità", "temi di progetto", "piccole architetture", "sobborghi", "realtà locali", 
            "aree tematiche", "parchi", "corpi", "corpi verticali", "corpi orizzontali", "spazi aperti", "spazi semi-privati", "spazi semi-pubblici", "aree di pertinenza", "dispositivi di domotica", "lagune urbane", 
            "interventi di agopuntura urbana" };

        /// <summary>
        /// Verb phrases for the first slot, each starting with a capital letter. Some end in a
        /// preposition such as "a", "di" or "su" so that they lead into the noun. "Popolare",
        /// "Recuperare", "Spostare" and "Introdurre" each appear twice, so they are drawn more
        /// often than the other entries.
        /// </summary>
        private static string[] verbs = { "Dimostrare la pertinenza di", "Adeguare", "Ampliare", "Attenersi a un concept di", "Attraversare", "Attrezzare", "Attuare", "Sviluppare creativamente", "Caricare semanticamente",
                "Catalogare", "Comporre", "Condensare", "Convergere in", "Convergere su", "Costruire", "Creare", "Dare dinamicità a", "Dare prestigio a", "Dedurre", "Definire", "Delineare", "Destrutturare", "Determinare",
                "Dipingere", "Disegnare", "Disporre", "Distinguere", "Edificare", "Enucleare", "Erigere", "Estendere", "Estrudere", "Evidenziare", "Far amare", "Far comunicare", "Far esprimere", "Far vivere", "Far rivivere",
                "Focalizzarsi su", "Fornire", "Frapporre", "Gestire", "Giustapporre", "Immaginare", "Immettere", "Impalcare", "Impostare", "Inquadrare", "Installare", "Intersecare", "Intonacare", "Introdurre", "Intuire",
                "Inventare", "Manipolare", "Mantenere", "Non nascondere", "Ottenere", "Ottimizzare", "Partire dal concetto di", "Pavimentare", "Pensare", "Definire plasticamente", "Pensare di comprendere", "Percorrere", "Perimetrare",
                "Perseguire", "Perseguire l\'idea di", "Piastrellare", "Plasmare", "Popolare", "Livellare", "Portare l\'attenzione verso", "Posizionare", "Poter delineare", "Predisporre", "Prendere in esame", "Prevedere", "Produrre", "Progettare",
                "Promuovere", "Proporre", "Realizzare", "Restituire", "Ricostruire", "Ricucire", "Ridipingere", "Ridisegnare", "Rifondare", "Rinnovare", "Riposizionare", "Riprogettare", "Ristrutturare", "Ritagliare", "Riuscire ad offrire", "Riuscire a visualizzare",
                "Rivitalizzare", "Salvaguardare", "Saper prevedere", "Sistemare", "Sognare", "Sostenere", "Sottrarre", "Sovrapporre", "Studiare", "Supporre", "Tracciare", "Usare", "Usufruire di", "Visualizzare", "Vedere", "Post-produrre",
                "Renderizzare", "Modellare", "Modellizzare", "Sintetizzare", "Sottoporre a verifica", "Costruire sequenze di", "Anteporre", "Amplificare l'effetto di", "Distribuire", "Rifinire", "Traslare", "Non trascurare", "Valorizzare", 
                "Riconnettere", "Informatizzare", "Reinventare", "Gentrificare", "Riciclare", "Trasformare", "Replicare", "Rigenerare", "Generare", "Indurre lo sviluppo di", "Frammentare", "Collegare", "Valutare l'uso di", "Tutelare",
                "Dialogare con", "Prendersi cura di", "Definire il ruolo di", "Progettare la fruizione di", "Ri-costruire", "Riutilizzare", "Narrare", "Interagire con", "Far interagire l'ambiente con","Impostare matrici di",
                "Valutare", "Riqualificare", "Rimettere in moto", "Riconoscere", "Presentare una narrazione di", "Interconnettere", "Affermare", "Assemblare", "Ri-assemblare", "Recuperare", "Prospettare", "Testimoniare", "Privilegiare", 
                "Co-progettare", "Attenuare", "Traguardare", "Suggerire", "Adagiare", "Ammirare", "Riattivare", "Intrecciare", "Adattare", "Spostare", "Impiantare", "Piantumare", "Stratificare", "Disporre gentilmente", "Introdurre", 
                "Incentrare lo studio su", "Impostare un progetto di", "Lavorare per costruire", "Prototipare", "Popolare", "Recuperare", "Introdurre definitivamente", "Spostare", "Sentire il bisogno di", "Con-fondere", "Radicare" };

        /// <summary>
        /// Complements for the last slot, made of adjectives, qualifying clauses and short phrases.
        /// Entries carry their own punctuation, such as the single quotes in "'slow'" or the digits
        /// and dot in "4.0". Nothing trims or alters an entry before it is joined, so that
        /// punctuation appears in the phrase as written.
        /// </summary>
        private static string[] comps = { "divisibili", "che comunichino appartenenza", "permanenti", "di incontro e scambio", "perché abbiamo la tecnologia per farlo", "pulsanti di vita propria", "da osservare",
                "di transizione", "di essenza effimera", "resistenti", "interessanti", "a fruizione lenta", "immateriali", "orientabili", "parziali", "in maniera incondizionata", "modulari", "in relazione osmotica",
                "non autoriali", "autosimili", "in policromia", "in cui identificarsi", "gradevoli", "ideali", "di condivisione", "con insistenza", "interstiziali", "di aspetto solido", "retrattili", "gratificanti", "internazionali",
                "non banali", "come in un bell'edificio antico", "senza compromessi", "4.0", "multidisciplinari", "rotabili", "da apprezzare", "che lavorano su uno slittamento del senso degli spazi", "multidimensionali", "rassicuranti", "con il wi-fi",
                "inusuali", "onnipresenti", "consistenti", "gentili", "effervescenti", "abitabili", "coerenti", "per tutti", "cangianti", "possibili", "aggreganti", "non necessariamente veloci", "appariscenti", "accomodanti", "longitudinali", "ben riconoscibili", "come strategia a perdere",
                "social", "di rappresentanza", "diagonali", "che denunciano le intenzioni del progettista", "compresenti", "biodegradabili", "resilienti", "secondo criteri bio-etici", "pensili", "di incontro", "di auto-generazione", "scalabili", "pensanti", "per le famiglie", "a controllo numerico",
                "ad alto valore abitativo", "in project financing", "per smarrirsi", "partendo dal rapporto aureo", "a sviluppo ipogeo", "interoperabili", "per il tempo libero", "fluidificanti", "imponenti", "in cui stare", "sostenibili",
                "permeabili", "condivisibili", "in via temporanea", "con caratteristiche performanti", "di prestigio", "senza diramazioni", "migliorando la wellness", "interdisciplinari", "fittili", "solari", "autosufficienti", "a misura di città", "come nella Grecia antica",
                "evidenti", "locali", "da usufruire dinamicamente", "di stampo neo-umanistico", "interscalari", "non opprimenti", "inadempienti", "sfuggenti", "di decompressione", "di ispirazione creativa", "eco-sostenibili", "riposizionabili", "fertili", "secondo le corrette proporzioni",
                "per i bambini", "smart & green", "d'innovazione", "in cui discutere", "instabili", "circolari", "orizzontali", "di attraversamento", "in stampa 3d", "a misura d'uomo", "come strategia dissolta e metabolizzata", "con pannelli fotovoltaici", "che esprimano le comunità",
                "intelligenti", "in cui riconoscersi", "in cui gli abitanti si riconoscano", "residuali", "d'eterogeneità complessa", "'slow'", "da indossare", "da implementare", "e varie altre cose", "dalle caratteristiche introverse", "dalle caratteristiche innovative", "dal sapore più vero", "invitanti",
                "indistinguibili", "perimetrali", "ad uso pubblico", "multilivello", "intenzionali", "che ricordano i cristalli", "tra passato e presente", "sottili", "complementari", "verdi", "affidabili", "soddisfacenti", "contrastanti", "con elementi prefabbricati", "sovrapponibili", "con silhouette slanciata", "flottanti", "sensibili",
                "fluviali", "nomadi", "in corso di sviluppo", "che cambiano", "in divenire", "da conservare", "in movimento", "di prossimità", "marginali", "in abbandono", "per una fruizione lenta e pensosa", "dal carattere eventuale", "degradanti", "pre-industriali", "transdisciplinari", "della città post-fordista",
                "di autocostruzione", "percorribili", "accidentali", "vivibili", "che si interfacciano", "per lo smart-living", "per il co-living", "in secondo piano rispetto al contenuto", "attuali", "sociali", "che non si allineano", "che respirano differenti atmosfere", "che si innestano", "intorno a un vuoto", "intorno a un pieno", "a patio",
                "potenziali", "funzionali", "che respirano", "vibranti", "con misura e semplicità", "in rapporto con le comunità", "di sintesi", "tra innovazione e tradizione", "che dialoghino con sensori", "attraverso un processo partecipato" };

        /// <summary>
        /// One generator shared by every instance and every call, created once with the default
        /// seed so the sequence differs between runs. Each getPhrase call advances it by exactly
        /// three draws.
        /// </summary>
        private static Random rand = new Random();
    }
}
