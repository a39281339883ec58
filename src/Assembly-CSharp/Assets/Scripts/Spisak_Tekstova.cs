/*
 * Loads a localized XML string table from Resources by language name. It pushes each entry's
 * sentence and scale into scene text meshes, static special texts, per-character speech-bubble
 * arrays and mission descriptions. Start applies the saved language or falls back to "Engleski",
 * and pressing J cycles the jezici list; both go through Promeni_Jezik. The static arrays hold
 * English defaults until Promeni_Jezik overwrites them. The bubble arrays and missions are
 * refreshed only when the loaded level index is 1. Sentence indices are fixed XML child positions,
 * so every language file must keep the same order and at least 403 entries, or 418 when level 1 is
 * loaded.
 */
using UnityEngine;
    using System.Xml;

public class Spisak_Tekstova : MonoBehaviour 
{
	/// <summary>
	/// Each entry's redni_broj_u_xml_u picks the XML child whose text and scale it receives. On
	/// level 1, entries 4 and 238 are also written directly, so the array needs at least 239
	/// entries there.
	/// </summary>
	public Tekstovi[] tekstovi;
	public Misije_Glavna misije;

    public GameObject Kontroler_Health;

	/// <summary>
	/// Position in jezici used by the J key. It starts at 0 whatever language was saved, so the
	/// first press always switches to index 1 ("Ruski").
	/// </summary>
	private int brojac;
	
	private float[] velicineX;
	private float[] velicineY;
	private float[] velicineZ;
	
	/// <summary>
	/// These names are also resource file names: Promeni_Jezik loads "Lokalizacija/" plus the name,
	/// so each needs a matching TextAsset.
	/// </summary>
	private string[] jezici = new string[] {
			"Engleski",
			"Ruski",
			"Srpski",
            "Spanski"
	};
	
	/// <summary>
	/// Static, so every instance shares one array. The English values here hold only until
	/// Promeni_Jezik copies XML entries 333 to 335, 156 and 400 to 402 into slots 0 to 6.
	/// </summary>
	public static string[]  
		specijalni_tekstovi = new string[] {
			"Skip",
			"Collect",
			"Title za Kamcord",
			"Bonus",
			"Good job! Now, try taking him down with the bow and arrow!",
			"You're getting better! Remember, upgraded weapons make more damage and bring more coins!",
			"Excellent!! Premium weapons are hard to get, but good to have! You're now ready to beat the dictators!"
	};
	
	/// <summary>
	/// Each bubble array is filled slot by slot from its own index list in Promeni_Jezik. The loops
	/// run over this array's length, so a list shorter than its array would throw.
	/// </summary>
	public static string[] 
		tekstovi_oblacic_Hitler = new string[] {
			"This starts \nto make me \nFührerious!!",
			" You are going \nto Auschwitz!",	
			"Hate is more \nlasting \nthan dislike.",
			"This is \nhitlerious!",
			"HEIL HITLER!",
			"I’m gonna make \nsoap of you!",
			"I’ll steal your \nSOUL!",
			"It’s \nHOLOCAUST \ntime!",
			"Oh, nein, \nyou didn’t!!!",
			"You’ll go to the \nGAS CHAMBER \nfor this!",
			"You gonna \nregret this!" 
	},
		
		tekstovi_oblacic_Bin_Laden = new string [] {
			"You’ll never \ncatch me!!",
			"This is why \nI bomb people!",
			"So funny!! \nI forgot \nto laugh!!",
			"In a dictatorship \nyou believe it \nor you die!",
			"I am a dictator \nand I believe \nin a benevolent \ndictatorship.",
			"Don’t embargo\nmy love!",
			"You gonna \nregret this!"
	},
		
		tekstovi_oblacic_Al_Capone = new string[] {
			"A smile will get \nyou far, but a \nsmile and a gun \nwill get you \nfurther!",
			"Gangster style, \nplease!",
			"I want your \nhouse burned \nto the ground!",
			"Say hello to \nmy little friend!",
			"Prohibition is \npopular and I \nwill prohibit \nYOU!",
			"I will supply \nmy last demand!",
			"You better \nrun and hide \nafter this!"
	},
		
		tekstovi_oblacic_Gadafi = new string[] {
			"I am a dictator \nand I believe \nin a benevolent \ndictatorship.",
			"I don’t \ndo revenge, \nbut accidents \nWILL happen!",
			"Revenge is a \ndish best \nserved cold!",
			"You gonna \nregret this!",
			"It only takes \n4 muscles to \nextend my arm \nand slap you \nin the face!!"
	},
		
		tekstovi_oblacic_Idi_Amin = new string[] {
			"You cannot \nrun faster \nthan a bullet.",
			"I am a dictator \nand I believe \nin a benevolent \ndictatorship.",
			"Your knife, \nmy back.",
			"Revenge is a\ndish best\nserved cold!",
			"You gonna\nregret this!"
	},
		
		tekstovi_oblacic_King_Herod = new string[] {
			"I am a dictator \nand I believe \nin a benevolent \ndictatorship.",
			"I don’t \ndo revenge, \nbut accidents \nWILL happen!",
			"The last thing \nI want to do \nis hurt you, \nbut it’s still \non the list!",
			"Revenge is a \ndish best \nserved cold!",
			"You gonna \nregret this!"
	},
		
		tekstovi_oblacic_Pol_Pot = new string[] {
			"I am a dictator \nand I believe \nin a benevolent \ndictatorship.",
			"I will KEEP CALM \nand quietly plot \nmy revenge!!!",
			"Revenge is a \ndish best \nserved cold!",
			"You gonna \nregret this!",
			"I may have \nkilled a lot of \npeople, and you \nmay be next!",
			"To keep you \nis no benefit \nand to destroy \nyou is no loss!",
			"Dude,\noppose to me,\nand you are\na corpse!"
	},
		
		tekstovi_oblacic_Sadam_Husein = new string[] {
			"I’m addicted \nto weapons of \nmass destruction!",
			"My spirit will \nhaunt you \nforever!!",
			"I am a dictator \nand I believe \nin a benevolent \ndictatorship.",
			"Oh no,\nyou didn’t!!",
			"My revenge will\nbe sweet! \nBuahah!!",
			"I don’t\ndo revenge,\nbut accidents\nWILL happen!",
			"You gonna\nregret this!"
	},
		
		tekstovi_oblacic_Vlad_Tepesh = new string[] {
			"I am the monster\nthat breathing \nman would kill!\nI’m Dracula!",
			"Prepare \nto be bitten!",
			"Your blood \nlooks so tasty!",
			"Is that the \nbest you can?!",
			"Back in \nmy days,\nwe died\nin sunlight!",
			"Your almost\nas boring\nas Twilight!",
			"Little gunny\nnever killed\nnobody!",
			"You picked\nthe wrong guy!!"
	},
		
		tekstovi_oblacic_Stalin = new string[] {
			"No man\n– no problem.",
			"One death\nis a tragedy;\none million\nis a statistic.",
			"Death is a\nsolution to every\nproblem, and\nyou are\na problem!",
			"My empire killed\nover 20 million\nof its own people,\nwhat will stop me\nfrom killing you?!",
			"I am a dictator \nand I believe \nin a benevolent \ndictatorship.",
			"Revenge is a\ndish best\nserved cold!",
			"You gonna\nregret this!",
			"Stop\noppressing\nour right to\noppress\nothers!"
	},
		
		tekstovi_oblacic_Chairman_Mao = new string[] {
			"I am a dictator \nand I believe \nin a benevolent \ndictatorship.",
			"My revenge will\nbe sweet! \nBuahah!!",
			"If you ignore me,\nI will ignore your\ncries for mercy!",
			"You better run,\nbecause you’ll\nnever can hide\nfrom me!",
			"I hope KARMA\nslaps you\nin the face\nbefore I do!",
			"I don’t\ndo revenge,\nbut accidents\nWILL happen!",
			"You gonna\nregret this!"
	};
		
	public static string jezik = "Engleski";
	
	void Start () 
	{
		// The key "setovan_jezik" is written by Promeni_Jezik, so on the first run nothing is
		// saved and English is used.
		if(!PlayerPrefs.HasKey("setovan_jezik"))
			Promeni_Jezik("Engleski");
		else
			Promeni_Jezik(PlayerPrefs.GetString("setovan_jezik"));

	}
	
	void Update () 
	{
	        // GetKeyUp is true only on the frame the key is released, so holding J advances one
	        // language.
	        if (Input.GetKeyUp (KeyCode.J))  {
	            brojac++;
	            // Wraps around the list: with 4 names, brojac going from 3 to 4 resets to 0, so
	            // the order is English, Russian, Serbian, Spanish and back again.
	            if (brojac > jezici.Length - 1)
	                brojac = 0;
	            Promeni_Jezik (jezici [brojac]);
	        }
    }
	
	public void Promeni_Jezik(string ime_jezika)
	{
		// The choice is stored before the resource is loaded, so it persists even if a later step
		// throws.
		PlayerPrefs.SetString ("setovan_jezik" , ime_jezika);
		
		ZapamtiOsnovneSkale();

		TextAsset xmlasset = (TextAsset)Resources.Load("Lokalizacija/"+ime_jezika);
		
		XmlDocument xdoc = new XmlDocument();
		xdoc.LoadXml (xmlasset.ToString());
		
		// The root element must be the document's first node, with no declaration or comment
		// before it, because its children form the sentence table.
		XmlNode xnode = xdoc.FirstChild;
		
		// There is one slot per child node, and a child's position is its sentence index.
		string[] xml_sve_recenice = new string [xdoc.FirstChild.ChildNodes.Count];
		float[] xml_sve_sklaliranja = new float [xdoc.FirstChild.ChildNodes.Count];
		
		for(int i = 0; i < xml_sve_recenice.Length; i++)
		{
			xml_sve_recenice[i] = xnode.ChildNodes[i].InnerText;			
			// The first attribute of each child is read as its text scale. Parsing with
			// InvariantCulture makes "1.5" parse the same on comma-decimal device locales. Every
			// child therefore needs at least one attribute.
			xml_sve_sklaliranja[i] = float.Parse( xnode.ChildNodes[i].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
		}
		
		
		for(int i = 0; i < tekstovi.Length; i++)
		{
			// For example, an entry with redni_broj_u_xml_u = 12 gets the text and scale of child
			// 12. Only the scale field is set here, not the object's transform.
			tekstovi[i].easy_font_text.Text = xml_sve_recenice[tekstovi[i].redni_broj_u_xml_u];
			tekstovi[i].velicina_teksta_tj_skala = xml_sve_sklaliranja[tekstovi[i].redni_broj_u_xml_u];
		}
		
 		// This runs after the general loop, so on level 1 sentence 417 replaces whatever entries 4
 		// and 238 received from their own indices.
 		if(Application.loadedLevel == 1)
		 tekstovi[4].easy_font_text.Text = xml_sve_recenice[417];
 		if(Application.loadedLevel == 1)
		 tekstovi[238].easy_font_text.Text = xml_sve_recenice[417];
				
		// These fixed indices run on every level, so any language file needs at least 403 children
		// even outside level 1.
		specijalni_tekstovi[0] = xml_sve_recenice[333];
		specijalni_tekstovi[1] = xml_sve_recenice[334];
		specijalni_tekstovi[2] = xml_sve_recenice[335];
		specijalni_tekstovi[3] = xml_sve_recenice[156];
		specijalni_tekstovi[4] = xml_sve_recenice[400];
		specijalni_tekstovi[5] = xml_sve_recenice[401];
		specijalni_tekstovi[6] = xml_sve_recenice[402];
		
		if(Application.loadedLevel == 1)
		{
			int[] xml_sifre_preuzimanja_za_Hitler = new int [] {336,337,338,339, 340,341,342,343, 344,345,346};
			for(int i = 0; i < tekstovi_oblacic_Hitler.Length;i++)
				tekstovi_oblacic_Hitler[i] = xml_sve_recenice[xml_sifre_preuzimanja_za_Hitler[i]];
			
			int[] xml_sifre_preuzimanja_za_Bin_Laden = new int [] {347,348,349,350, 351,352,353};
			for(int i = 0; i < tekstovi_oblacic_Bin_Laden.Length;i++)
				tekstovi_oblacic_Bin_Laden[i] = xml_sve_recenice[xml_sifre_preuzimanja_za_Bin_Laden[i]];
			
			int[] xml_sifre_preuzimanja_za_Al_Capone = new int [] {354,355,356,357, 358,359,360};
			for(int i = 0; i < tekstovi_oblacic_Al_Capone.Length;i++)
				tekstovi_oblacic_Al_Capone[i] = xml_sve_recenice[xml_sifre_preuzimanja_za_Al_Capone[i]];
			
			// Traced: Gadafi gets sentence 351 in slot 0, 361 in slot 1, 362 in slot 2, 353 in
			// slot 3 and 363 in slot 4, matching the order of its English defaults.
			int[] xml_sifre_preuzimanja_za_tekstovi_oblacic_Gadafi = new int [] {351,361,362,353, 363};
			for(int i = 0; i < tekstovi_oblacic_Gadafi.Length;i++)
				tekstovi_oblacic_Gadafi[i] = xml_sve_recenice[xml_sifre_preuzimanja_za_tekstovi_oblacic_Gadafi[i]];
			
			int[] xml_sifre_preuzimanja_za_tekstovi_oblacic_Idi_Amin = new int[] {364,351,365,362, 353};
			for(int i = 0; i < tekstovi_oblacic_Idi_Amin.Length;i++)
				tekstovi_oblacic_Idi_Amin[i] = xml_sve_recenice[xml_sifre_preuzimanja_za_tekstovi_oblacic_Idi_Amin[i]];
			
			int[] xml_sifre_preuzimanja_za_tekstovi_oblacic_King_Herod = new int [] {351,361,367,362, 353};
			for(int i = 0; i < tekstovi_oblacic_King_Herod.Length;i++)
				tekstovi_oblacic_King_Herod[i] = xml_sve_recenice[xml_sifre_preuzimanja_za_tekstovi_oblacic_King_Herod[i]];
			
			int[] xml_sifre_preuzimanja_za_tekstovi_oblacic_Pol_Pot = new int [] {351,368,362,353, 369,370,371};
			for(int i = 0; i < tekstovi_oblacic_Pol_Pot.Length;i++)
				tekstovi_oblacic_Pol_Pot[i] = xml_sve_recenice[xml_sifre_preuzimanja_za_tekstovi_oblacic_Pol_Pot[i]];
			
			int[] xml_sifre_preuzimanja_za_tekstovi_oblacic_Sadam_Husein = new int [] {372,373,351,374, 375,361,353};
			for(int i = 0; i < tekstovi_oblacic_Sadam_Husein.Length;i++)
				tekstovi_oblacic_Sadam_Husein[i] = xml_sve_recenice[xml_sifre_preuzimanja_za_tekstovi_oblacic_Sadam_Husein[i]];
			
			int[] xml_sifre_preuzimanja_za_tekstovi_oblacic_Vlad_Tepesh = new int [] {376,377,378,379, 380,381,382,383};
			for(int i = 0; i < tekstovi_oblacic_Vlad_Tepesh.Length;i++)
				tekstovi_oblacic_Vlad_Tepesh[i] = xml_sve_recenice[xml_sifre_preuzimanja_za_tekstovi_oblacic_Vlad_Tepesh[i]];
			
			int[] xml_sifre_preuzimanja_za_Stalin = new int [] {384,385,386,387, 351,362,353,388};
			for(int i = 0; i < tekstovi_oblacic_Stalin.Length;i++)
				tekstovi_oblacic_Stalin[i] = xml_sve_recenice[xml_sifre_preuzimanja_za_Stalin[i]];
			
			int[] xml_sifre_preuzimanja_za_Chairman_Mao = new int [] {351,375,389,390, 391,361,346};
			for(int i = 0; i < tekstovi_oblacic_Chairman_Mao.Length;i++)
				tekstovi_oblacic_Chairman_Mao[i] = xml_sve_recenice[xml_sifre_preuzimanja_za_Chairman_Mao[i]];

			// Each mission description carries two XML indices, one for its title and one for its
			// text. Both are read from the same sentence table.
			for(int j = 0; j < misije.opisi.Length; j++)
			{
				misije.opisi[j].Naslov_misije = xml_sve_recenice[misije.opisi[j].broj_u_xml_u_naslov];
				misije.opisi[j].opis_misije = xml_sve_recenice[misije.opisi[j].broj_u_xml_u_opis];
				
			}
			
            // Runs only after the level-1 texts and missions are replaced. SendMessage calls every
            // method named ProveriUpgradeOruzja on the components of that object.
            Kontroler_Health.SendMessage ("ProveriUpgradeOruzja");
		}
	}
	
	void ZapamtiOsnovneSkale()
	{
	}
	
	/// <summary>
	/// Joins the array with a newline after every element and logs it as one Debug.Log entry, so an
	/// empty array logs an empty string.
	/// </summary>
	void OdstampajNiz(string[] niz)
	{
		string s = string.Empty;
		
		for(int i = 0; i < niz.Length; i++)
		{
			s+=niz[i]+"\n";
		}
		
		Debug.Log (s);
	}
	
	/// <summary>
	/// Marked Serializable so each entry can be set in the Inspector as part of the tekstovi array.
	/// </summary>
	[System.Serializable]	
	public class Tekstovi
	{
		public string opis_teksta = string.Empty;
	
		public Tip_teksta Tip_doticnog_teksta;
		public enum Tip_teksta
		{
			Easy_Font,
			Standardan_3d_Text
			
		}
		
		public EasyFontTextMesh easy_font_text;
		public GameObject objekat;
		public int redni_broj_u_xml_u;
		/// <summary>
		/// Defaults to 1 until a language load overwrites it with that entry's XML attribute.
		/// </summary>
		public float velicina_teksta_tj_skala = 1f;
	}

}
