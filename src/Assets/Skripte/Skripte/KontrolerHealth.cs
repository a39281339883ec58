/*
 * Tracks the health of the active ragdoll character and turns weapon hits into damage, coin
 * rewards, death and revival. Damage looks up the 1-based weapon index in Oruzja_sve, lowers the
 * static Health, stores coins in PlayerPrefs and notifies mission, tutorial, level and sound
 * objects with SendMessage. After the hit it either queues slow regeneration through the
 * bool_izlecenje flag that Update reads, or runs Umire, which leads to a timed or paid revival.
 * Pools of coins, items and diamonds are reused through a wrap-around cursor that picks an
 * inactive object. PrijavljujeSeSkripta and PrijavljujeSeKarakter must register the ragdoll script
 * and object before hits, bubbles or launches use them.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// One component ties the ragdoll's KontrolerLutke script to the weapon controllers, the UI
/// counters and the saved currencies.
/// </summary>
public class KontrolerHealth : MonoBehaviour {
	public Kontroler0GlavniOruzja Oruzja_sve;
	public GameObject Leveli_Glavna;
	public TextMesh br_ozivljavanja_text, br_dijamanata_text, br_novcica_text;
	/// <summary>
	/// Static, so every instance shares one value and it keeps its value across disable and enable;
	/// it starts equal to MaxHealth.
	/// </summary>
	public static int Health = 400;
	private int broj_ozivljavanja = 0;
	private int broj_dijamanata = 0;
	private int broj_novcica = 0;
	public GameObject Interfejs_Kontroler, Misije_Glavni_Kontroler;
	
	/// <summary>
	/// Each enable reloads the saved counters, works out the bonus coin multiplier and hides the
	/// recording button.
	/// </summary>
	void OnEnable () {
		OsveziBrojOzivljavanjaDijamanataNovcica();
		InicijalizacijaDobijanjaNovcica();
		Iskljuci_Kamcord_Dugme_i_Pocni_Snimanje();
	}

	/// <summary>
	/// Missing keys default to 10 lives, 100 diamonds and 1000 coins. A count of 100000 or more
	/// shrinks the label's parent to 0.85, and only while it is still above 0.9. Anything lower
	/// restores scale 1, so 123456 diamonds shows at 0.85 and 99999 at full size.
	/// </summary>
	public void OsveziBrojOzivljavanjaDijamanataNovcica () {
		broj_ozivljavanja = PlayerPrefs.GetInt("br_ozivljavanja",10);
		br_ozivljavanja_text.text = broj_ozivljavanja.ToString();

		broj_dijamanata = PlayerPrefs.GetInt("br_dijamanata",100);
		if (broj_dijamanata>99999) {
			if (br_dijamanata_text.transform.parent.localScale.x>0.9f) {
				br_dijamanata_text.transform.parent.localScale = new Vector3(0.85f,0.85f,1f);
			}
		}
		if (broj_dijamanata<100000) {
			br_dijamanata_text.transform.parent.localScale = new Vector3(1f,1f,1f);
		}
		br_dijamanata_text.text = broj_dijamanata.ToString();

		broj_novcica = PlayerPrefs.GetInt("br_novcica",1000);
		if (broj_novcica>99999) {
			if (br_novcica_text.transform.parent.localScale.x>0.9f) {
				br_novcica_text.transform.parent.localScale = new Vector3(0.85f,0.85f,1f);
			}
		}
		if (broj_novcica<100000) {
			br_novcica_text.transform.parent.localScale = new Vector3(1f,1f,1f);
		}
		br_novcica_text.text = broj_novcica.ToString();
	}

	/// <summary>
	/// Saves the cached count plus the amount, and the refresh then reads it back so the field, the
	/// label and its scale all match. This relies on broj_novcica already holding the saved value.
	/// </summary>
	private void DodajNovcic (int koliko) {
		PlayerPrefs.SetInt("br_novcica",broj_novcica + koliko);
		Misije_Glavni_Kontroler.SendMessage("Izbroj_Novcice",koliko);
		OsveziBrojOzivljavanjaDijamanataNovcica();
	}

	/// <summary>
	/// While a bubble cycle is running, any touch on a phone or a left click elsewhere cancels it,
	/// including its cooldown.
	/// </summary>
	void Update () {
		if (prikazan_oblacic) {
			if (Podesavanja.telefon) {
				if (Input.touchCount > 0) {
					Otkazi_Oblacic();
				}
			} else {
				if (Input.GetMouseButtonDown(0)) {
					Otkazi_Oblacic();
				}
			}
		}

		// The flag is used up once per frame and starts a single regeneration wait.
		// Ozdravljenje_Iz_Pauze sets it again, so healing keeps looping until Health reaches
		// MaxHealth or drops to 0.
		if (bool_izlecenje) {
			bool_izlecenje = false;
			if (Health < MaxHealth && Health > 0) {
				StartCoroutine("Ozdravljenje");
			}
		}
	}
	private bool bool_izlecenje = false;

	/// <summary>
	/// Gates Damage. It is cleared on death and set again by ResetujHealth, so hits on a dead
	/// character are ignored.
	/// </summary>
	private bool bool_ziv_je = true;
	private int MaxHealth = 400;
	/// <summary>
	/// One-shot flags, so each tutorial praise message is sent at most once per component lifetime.
	/// </summary>
	private bool first_blood = true, first_blood_2 = true;

	/// <summary>
	/// rb_oruzja is 1-based. Entry rb_oruzja - 1 of Oruzja_sve.oruzja supplies the damage and coin
	/// values, so it must lie between 1 and the table length.
	/// </summary>
	public void Damage (int rb_oruzja) {
		if (bool_ziv_je) {

			// Picks the ragdoll's visual reaction first. Weapon numbers not listed here change no
			// visuals.
			if (rb_oruzja == 64 || rb_oruzja == 157) { //zapaljenje
				AktivnaSkripta.Zacrveni(1);
			} else if (rb_oruzja == 83 || rb_oruzja == 174 || rb_oruzja == 130 || rb_oruzja == 161) { //poplavljenje
				AktivnaSkripta.Poplavi();
			} else if (rb_oruzja == 115 || rb_oruzja == 231) {
				//vatreni medved
				AktivnaSkripta.Zacrveni(1);
			} else if (rb_oruzja == 71 || // granate i rakete
			    rb_oruzja == 72 || rb_oruzja == 73 || rb_oruzja == 74 || rb_oruzja == 82 ||
			    rb_oruzja == 80 || rb_oruzja == 15 || rb_oruzja == 81 || rb_oruzja == 75 ||
			    rb_oruzja == 79 || rb_oruzja == 163 || rb_oruzja == 164 || rb_oruzja == 165 ||
			    rb_oruzja == 166 || rb_oruzja == 168 || rb_oruzja == 169 || rb_oruzja == 170 ||
			    rb_oruzja == 171 || rb_oruzja == 179 || rb_oruzja == 175) { //granate_ostalo
				AktivnaSkripta.Oprli_param(3);
			} else if (rb_oruzja == 202) { //specijalni lak
				AktivnaSkripta.Oprli_param(2);
			}

			int koliko = Oruzja_sve.oruzja[rb_oruzja - 1].kolicina_damage_a;
			int koliko_n = Oruzja_sve.oruzja[rb_oruzja - 1].kolicina_novcica_1;

			// In the tutorial every hit does 90 damage. Before step 3, a hit that lands while
			// health is below 300 does nothing. Trace: 400 → 310 → 220, and then health stays at
			// 220.
			if (!Tutorial.kraj_tutoriala) {
				koliko = 90;
				
				if (Tutorial.korak_tutoriala < 3) {
					if (Health < 300) {
						koliko = 0;
					}
				}
				
				if (first_blood) {
					if (Tutorial.korak_tutoriala == 4) {
						first_blood = false;
						Tutorial_GO.SendMessage("Aktiviraj_Pohvalnu_tablu");
					}
				}
				if (first_blood_2) {
					if (Tutorial.korak_tutoriala == 16) {
						first_blood_2 = false;
						Tutorial_GO.SendMessage("Aktiviraj_Pohvalnu_tablu_2");
					}
				}
			}
			// Health is only lowered while positive and can go below zero. For example 20 - 90
			// gives -70, which the death branch below clamps to 0.
			if (Health > 0) {
				Health -= koliko;
			}

			// Runs after the subtraction, so the coin thresholds compare against the new health.
			ProveriDobijanjeNovcica();

			// Quadruple takes priority over double and affects only the coin gain. A weapon worth
			// 5 coins gives 20 or 10.
			if (Komunikacija.Sistem.quadruple_coins) {
				koliko_n *= 4;
			} else {
				if (Komunikacija.Sistem.double_coins) {
					koliko_n *= 2;
				}
			}

			// The cached count changes directly here, so the label is set without the large-number
			// rescale done by OsveziBrojOzivljavanjaDijamanataNovcica.
			broj_novcica += koliko_n;
			Misije_Glavni_Kontroler.SendMessage("Izbroj_Novcice",koliko_n);

			PlayerPrefs.SetInt("br_novcica",broj_novcica);
			br_novcica_text.text = broj_novcica.ToString();
			
			if (EkranSettings.zvuk) {
				Kontroler_zvuka.SendMessage("Ouch");
			}

			// Each hit after the tutorial cancels any pending regeneration wait, and the flag
			// restarts it on the next frame. Healing therefore resumes only a full interval after
			// the last hit.
			if (Tutorial.kraj_tutoriala) {
				StopCoroutine("Ozdravljenje");
				if (Health > 0) {
					bool_izlecenje = true;
				}
			}

			// Death: health is clamped to 0, the weapon index goes to the missions, the level
			// object receives xp_za_smrt, and game state is saved after any tutorial messages.
			if (Health <= 0) {
				bool_ziv_je = false;
				Health = 0;
				Umire();
				Misije_Glavni_Kontroler.SendMessage("Izbroj_Smrt",rb_oruzja);

				Leveli_Glavna.SendMessage("DodajXP",xp_za_smrt);

				if (!Tutorial.kraj_tutoriala) {
					if (Tutorial.korak_tutoriala == 4) {
						Tutorial_GO.SendMessage("Ubio_Hitlera");
					} else if (Tutorial.korak_tutoriala == 9) {
						Tutorial_GO.SendMessage("Ubijen_Ponovo");
					} else if (Tutorial.korak_tutoriala == 16) {
						Tutorial_GO.SendMessage("Ubio_lika_Treci_Put");
					}
				} else {
					Upali_Kamcord_Dugme();
				}

				GameControl.control.Save();
			} else {
				AktivnaSkripta.TrenutniHealth(Health);
			}

			// Only a surviving hit can start a speech bubble; a death cancels any bubble already
			// showing.
			if (Health > 0) {
				Dozvoli_Oblacic_Posle_0_5(rb_oruzja);
			} else {
				Otkazi_Oblacic();
			}

			OsveziHealth();
			Resetuj_Za_Misije();
		}
	}

	/// <summary>
	/// Started and stopped by name so the string-based StopCoroutine calls can find it. It waits
	/// the interval set on Komunikacija.Sistem and then heals one step.
	/// </summary>
	private IEnumerator Ozdravljenje () {
		yield return new WaitForSeconds((float)Komunikacija.Sistem.korak_za_ozdravljenje);
		Ozdravljenje_Iz_Pauze(1);
	}

	/// <summary>
	/// Heals 4 points per step and caps at MaxHealth. For example 3 steps from 390 gives 402,
	/// capped to 400. Nothing happens for zero or negative steps, at zero health or before a script
	/// is registered.
	/// </summary>
	public void Ozdravljenje_Iz_Pauze (int broj_koraka) {
		if (broj_koraka > 0 && Health > 0 && AktivnaSkripta != null) {
			StopCoroutine("Ozdravljenje");
			Health = Health + broj_koraka * 4;
			if (Health > MaxHealth) {
				Health = MaxHealth;
			}

			OsveziHealth();
			AktivnaSkripta.Izleci(Health);
			// Keeps the loop going. Update starts another wait only while health is below
			// MaxHealth.
			bool_izlecenje = true;
		}
	}

	/// <summary>
	/// The flag stays true through the whole display and cooldown, so repeated hits do not stack
	/// bubbles.
	/// </summary>
	private void Dozvoli_Oblacic_Posle_0_5 (int redni_broj_oruzja) {
		if (!prikazan_oblacic) {
			StartCoroutine("Prikazi_Oblacic", redni_broj_oruzja);
		}
	}

	/// <summary>
	/// Timeline: 0.5 s delay, the weapon's bubble stays shown for 5 s, then a cooldown of 2 to 9
	/// whole seconds (the integer Random.Range excludes 10) before a new bubble is allowed.
	/// </summary>
	private IEnumerator Prikazi_Oblacic (int redni_broj_oruzja) {
		prikazan_oblacic = true;

		yield return new WaitForSeconds(0.5f);

		AktivnaSkripta.Aktiviraj_Oblak(redni_broj_oruzja);

		yield return new WaitForSeconds(5);

		AktivnaSkripta.Deaktiviraj_Oblake();

		yield return new WaitForSeconds((float)UnityEngine.Random.Range(2,10));
		prikazan_oblacic = false;
	}

	/// <summary>
	/// Clears the flag at once, unlike the natural cooldown, so the next surviving hit can show a
	/// bubble straight away.
	/// </summary>
	private void Otkazi_Oblacic () {
		StopCoroutine("Prikazi_Oblacic");
		AktivnaSkripta.Deaktiviraj_Oblake();
		prikazan_oblacic = false;
	}

	private bool prikazan_oblacic = false;

	public void DamageEksplozija (int koliko) {// EKSPLOZIJA U PISTOLJ NA VODI
	}

	public void DamageUdarac (int koliko) {
	}

	public void DamageUbod (int koliko) {
	}

	public void DamageMetak (int koliko) { // SNAJPER POGODIO
	}

	/// <summary>
	/// True while the character lies dead waiting for revival. It blocks a second Umire and a
	/// second revive timer, and it is the condition KliknutLives checks.
	/// </summary>
	private bool ceka;

	/// <summary>
	/// Before tutorial step 5, ceka is set with no timer, so only KliknutLives can revive. After
	/// the tutorial the 18 s timer starts, then either the rate dialog opens (more than 4 launches,
	/// no "rateovao" key, online flag set) or an ad is scheduled.
	/// </summary>
	private void Umire () {
		if (!ceka) {
			AktivnaSkripta.Umire();
			
			// Item drops and the coin threshold reset happen once per death, before any revival.
			ProveriDobijanjeItema();
			ResetujProveruZaNovcice();
			
			if (EkranSettings.zvuk) {
				Kontroler_zvuka.SendMessage("Umiranje");
			}

			if (Tutorial.kraj_tutoriala) {
				// StartCoroutine runs the body up to its first yield at once, so ceka is already
				// true when this call returns.
				StartCoroutine("CekajPaResetujHealth");
				if ((PlayerPrefs.GetInt("br_paljenja", 1) > 4) && 
				    (!PlayerPrefs.HasKey("rateovao")) && (Komunikacija.Sistem.is_online_za_rate_dijalog)) {
					Rate_Dijalog.SetActive(true);
				} else {
					StartCoroutine("Reklame_Smrt");
				}
			} else {
				if (Tutorial.korak_tutoriala < 5) {
					ceka = true;
				} else {
					StartCoroutine("CekajPaResetujHealth");
				}
			}
		}
	}

	private IEnumerator Reklame_Smrt () {
		yield return new WaitForSeconds(1.1f);
		Komunikacija.Sistem.Reklame(3);
	}

	/// <summary>
	/// The first call claims ceka and waits 18 s before reviving. A call made while already waiting
	/// ends at once. KliknutLives stops this timer by name.
	/// </summary>
	private IEnumerator CekajPaResetujHealth () {
		if (!ceka) {
			ceka = true;
			yield return new WaitForSeconds(18);
			Komunikacija.Sistem.is_online_za_rate_dijalog = false;
			ResetujHealth();
		} else {
			yield return null;
		}
	}

	public GameObject Rate_Dijalog;

	/// <summary>
	/// Restores full health, revives the ragdoll and clears ceka and the alive gate together, so
	/// the next Damage is processed again.
	/// </summary>
	private void ResetujHealth () {
			Health = MaxHealth;
			OsveziHealth();
			AktivnaSkripta.Ozivi();
			AktivnaSkripta.TrenutniHealth(Health);
			ceka = false;
			bool_ziv_je = true;
			Iskljuci_Kamcord_Dugme_i_Pocni_Snimanje();
	
			if (EkranSettings.zvuk) {
				Kontroler_zvuka.SendMessage("Ozivi");
			}
	}

	/// <summary>
	/// Revives early only while waiting and holding at least one stored life; it spends and saves
	/// one life. After the tutorial a count of 0, including just after the last life was spent, is
	/// reported to the interface.
	/// </summary>
	public void KliknutLives () {
		if (ceka && broj_ozivljavanja > 0) {
			StopCoroutine("CekajPaResetujHealth");
			broj_ozivljavanja--;
			br_ozivljavanja_text.text = broj_ozivljavanja.ToString();
			
			ResetujHealth();
			
			PlayerPrefs.SetInt("br_ozivljavanja", broj_ozivljavanja);
			Misije_Glavni_Kontroler.SendMessage("Izbroj_Ozivljavanje");
		}

		if (!Tutorial.kraj_tutoriala) {
			if (Tutorial.korak_tutoriala == 5) {
				Tutorial_GO.SendMessage("Oziveo_Hitlera");
			}
		} else {
			if (broj_ozivljavanja == 0) {
				Interfejs_Kontroler.SendMessage("KlikNaPraznoSrce");
			}
		}
	}

	public GameObject AktivnaLutka;

	/// <summary>
	/// Each array holds weapon objects whose controllers need the current ragdoll transform. Every
	/// element must carry the component type used for it in PrijaviSvima.
	/// </summary>
	public GameObject[] holderiPuske;
	public GameObject[] holderShurikeni;
	public GameObject[] holderiTapHold;
	public GameObject[] holderiTapHoldAim;
	public GameObject[] holderiTapHoldAimLightning;
	public GameObject[] holderiKlikAutoAimHoldAim;
	public GameObject[] holderiPostaviILocirajLika;
	public GameObject[] holderSamoPostavi;
	public GameObject[] holderSamoPostaviRaketa;
	public GameObject[] holderiPlamenobacac;
	public GameObject[] holderiPistoljNaVodu;
	public GameObject[] holderiDronC4;
	public GameObject[] holderiLukIStrela;
	public GameObject[] holderiBumerang;
	public GameObject[] holderiMagnet;
	public GameObject[] holderiDefaultZaNalazenjeRagdolla;
	public GameObject[] holderiTapHoldMecanim;
	public GameObject[] holderiSpiderGlove;
	public GameObject[] holderFreezeGun;
	public GameObject[] holderNuclear;
	public GameObject[] holderComicBook;
	public GameObject[] holderDron;
	public GameObject[] holderSolarijum;

	/// <summary>
	/// Stores the character for the coin and diamond launchers, then pushes its transform to all
	/// weapon controllers.
	/// </summary>
	public void PrijavljujeSeKarakter (GameObject ObjKojiSeAktivira) {

		AktivnaLutka = ObjKojiSeAktivira;

		PrijaviSvima();
	}

	/// <summary>
	/// Shuriken and locate-character holders register through PrijaviRagdoll; all the others get
	/// their Ragdoll field set directly.
	/// </summary>
	private void PrijaviSvima () {
		
		for (int i=0;i<holderShurikeni.Length;i++) {
			holderShurikeni[i].GetComponent<KontrolerSamoPostavi>().PrijaviRagdoll(AktivnaLutka.transform);
		}
		for (int i=0;i<holderiPuske.Length;i++) {
			holderiPuske[i].GetComponent<KontrolerPuske>().Ragdoll = AktivnaLutka.transform;
		}	
		for (int i=0;i<holderiTapHold.Length;i++) {
			holderiTapHold[i].GetComponent<KontrolerTapHold>().Ragdoll = AktivnaLutka.transform;
		}	
		for (int i=0;i<holderiTapHoldAim.Length;i++) {
			holderiTapHoldAim[i].GetComponent<KontrolerTapHoldAim>().Ragdoll = AktivnaLutka.transform;
		}	
		for (int i=0;i<holderiTapHoldAimLightning.Length;i++) {
			holderiTapHoldAimLightning[i].GetComponent<KontrolerTapHoldAimLightning>().Ragdoll = AktivnaLutka.transform;
		}	
		for (int i=0;i<holderiKlikAutoAimHoldAim.Length;i++) {
			holderiKlikAutoAimHoldAim[i].GetComponent<KontrolerKamenjeLepeza>().Ragdoll = AktivnaLutka.transform;
		}	
		for (int i=0;i<holderiPostaviILocirajLika.Length;i++) {
			holderiPostaviILocirajLika[i].GetComponent<KontrolerPostaviILocirajLika>().PrijaviRagdoll(AktivnaLutka.transform);
		}	
		for (int i=0;i<holderSamoPostavi.Length;i++) {
			holderSamoPostavi[i].GetComponent<KontrolerSamoPostavi>().Ragdoll = AktivnaLutka.transform;
		}
		for (int i=0;i<holderSamoPostaviRaketa.Length;i++) {
			holderSamoPostaviRaketa[i].GetComponent<KontrolerSamoPostaviRaketa>().Ragdoll = AktivnaLutka.transform;
		}
		for (int i=0;i<holderiPlamenobacac.Length;i++) {
			holderiPlamenobacac[i].GetComponent<KontrolerPlamenobacac>().Ragdoll = AktivnaLutka.transform;
		}	
		for (int i=0;i<holderiPistoljNaVodu.Length;i++) {
			holderiPistoljNaVodu[i].GetComponent<KontrolerPistoljNavodu>().Ragdoll = AktivnaLutka.transform;
		}	
		for (int i=0;i<holderiDronC4.Length;i++) {
			holderiDronC4[i].GetComponent<KontrolerPostaviDrona>().Ragdoll = AktivnaLutka.transform;
		}	
		for (int i=0;i<holderiLukIStrela.Length;i++) {
			holderiLukIStrela[i].GetComponent<KontrolerLukIStrela>().Ragdoll = AktivnaLutka.transform;
		}	
		for (int i=0;i<holderiBumerang.Length;i++) {
			holderiBumerang[i].GetComponent<KontrolerBumerang>().Ragdoll = AktivnaLutka.transform;
		}
		for (int i=0;i<holderiMagnet.Length;i++) {
			holderiMagnet[i].GetComponent<KontrolerMagnet>().Ragdoll = AktivnaLutka.transform;
		}
		for (int i=0;i<holderiDefaultZaNalazenjeRagdolla.Length;i++) {
			holderiDefaultZaNalazenjeRagdolla[i].GetComponent<KontrolerDefaultZaNalazenjeRagdolla>().Ragdoll = AktivnaLutka.transform;
		}
		for (int i=0;i<holderiTapHoldMecanim.Length;i++) {
			holderiTapHoldMecanim[i].GetComponent<KontrolerTapHoldMecanim>().Ragdoll = AktivnaLutka.transform;
		}
		for (int i=0;i<holderiSpiderGlove.Length;i++) {
			holderiSpiderGlove[i].GetComponent<KontrolerSpiderGlove>().Ragdoll = AktivnaLutka.transform;
		}
		for (int i=0;i<holderFreezeGun.Length;i++) {
			holderFreezeGun[i].GetComponent<KontrolerFreezeGun>().Ragdoll = AktivnaLutka.transform;
		}
		for (int i=0;i<holderNuclear.Length;i++) {
			holderNuclear[i].GetComponent<KontrolerSamoPostaviNuclear>().Ragdoll = AktivnaLutka.transform;
		}
		for (int i=0;i<holderComicBook.Length;i++) {
			holderComicBook[i].GetComponent<KontrolerComicBook>().Ragdoll = AktivnaLutka.transform;
		}
		for (int i=0;i<holderDron.Length;i++) {
			holderDron[i].GetComponent<KontrolerDron>().Ragdoll = AktivnaLutka.transform;
		}
		for (int i=0;i<holderSolarijum.Length;i++) {
			holderSolarijum[i].GetComponent<KontrolerSolarijum>().Ragdoll = AktivnaLutka.transform;
		}
	}

	/// <summary>
	/// Used by Damage, healing, bubbles, death and revival, so PrijavljujeSeSkripta must run before
	/// any of them.
	/// </summary>
	private KontrolerLutke AktivnaSkripta;
	public void PrijavljujeSeSkripta (GameObject ObjNakojojjeskripta) {
		AktivnaSkripta = ObjNakojojjeskripta.GetComponent<KontrolerLutke>();
	}

	public Transform zeleno;
	private Vector3 lokalnaskala = new Vector3(1,1,1);

	/// <summary>
	/// Scales only x of the green bar, from 0 up to 8 at full health. For example 310/400 gives
	/// 6.2; y and z stay at 1.
	/// </summary>
	private void OsveziHealth() {
		lokalnaskala.x = 8f * Health / MaxHealth;
		zeleno.localScale = lokalnaskala;
	}

	private int brojac_smrti;
	public int[] rb_smrti_za_dobijanje_itema;
	public Transform[] niz_itema;
	public GameObject Tutorial_17_korak;

	/// <summary>
	/// The death counter is saved across sessions. Up to the last listed number, an item drops on
	/// each exact match, so a duplicate entry drops twice. Beyond it, deaths ending in 1 or 2 drop
	/// one, for example 41 and 42. The array must not be empty.
	/// </summary>
	private void ProveriDobijanjeItema () {
		brojac_smrti = PlayerPrefs.GetInt("brojac_smrti",0);
		brojac_smrti++;
		PlayerPrefs.SetInt("brojac_smrti",brojac_smrti);

		if (brojac_smrti > rb_smrti_za_dobijanje_itema[rb_smrti_za_dobijanje_itema.Length - 1]) {
			if (brojac_smrti%10 == 1 || brojac_smrti%10 == 2) {
				Dobija_Item();
			}
		} else {
			for (int i = 0; i < rb_smrti_za_dobijanje_itema.Length; i++) {
				if (brojac_smrti == rb_smrti_za_dobijanje_itema[i]) {
					Dobija_Item();
				}
			}
		}
	}

	/// <summary>
	/// Item ids grouped by rarity tier. The chosen id is only saved under "dobijeni_item"; the
	/// pooled object that is launched is picked separately by NadjiOdgovarajuciIndeks.
	/// </summary>
	private int[] indeksi_cestih_itema = {
		0,1,2,3,
		6,7,
		9,12,13,14,15
	};

	private int[] indeksi_srednjih_itema = {
		10,16,17,20,21,22,23,24,25,26,28,29,32
	};

	private int[] indeksi_retkih_itema = {
		4,5,8,11,18,27,30,31,33
	};

	private int[] indeksi_najredjih_itema = {
		19
	};

	/// <summary>
	/// Tier weights in percent; whatever is left above their sum goes to the single rarest item.
	/// </summary>
	private float procenat_cestih_itema = 60.0f;
	private float procenat_srednjih_itema = 30.0f;
	private float procenat_retkih_itema = 9.4f;

	private bool daLiPostojiMaxbrojAktivnih = true;
	private int indeks_municije = -1;

	/// <summary>
	/// The id is saved even when every pooled item is active and nothing is launched.
	/// </summary>
	private void Dobija_Item () {
		int moj_dobijeni_item = Koji_Je_Indeks_Itema();
		PlayerPrefs.SetInt("dobijeni_item",moj_dobijeni_item);

		if (NadjiOdgovarajuciIndeks()) {

			// The object is switched off, stopped, placed at (0, 10, -10) and detached, then
			// switched on again so it restarts from a clean state.
			niz_itema[indeks_municije].gameObject.SetActive(false);
			niz_itema[indeks_municije].gameObject.rigidbody.velocity = Vector3.zero;
			niz_itema[indeks_municije].gameObject.transform.position = new Vector3(0,10,-10);
			niz_itema[indeks_municije].gameObject.transform.parent = null;
			niz_itema[indeks_municije].gameObject.SetActive(true);
			
			if (EkranSettings.zvuk) {
				Kontroler_zvuka.SendMessage("Emit_Novcic");
			}

			// During the tutorial, step 17 is given the launched item to follow.
			if (!Tutorial.kraj_tutoriala) {
				Tutorial_17_korak.GetComponent<Tutorial_Korak_17>().item = niz_itema[indeks_municije];
				Tutorial_17_korak.GetComponent<Tutorial_Korak_17>().setovan_item = true;
			}
		}
	}

	/// <summary>
	/// The tutorial always yields id 0. Otherwise a roll from 0 to 999 is compared with cumulative
	/// bounds of 600, 900 and about 994: rolls up to 600 give a common item, up to 900 a medium
	/// one, up to the third bound a rare one, and anything higher the rarest.
	/// </summary>
	private int Koji_Je_Indeks_Itema() {
		int izlazni_indeks = 0;
		if (!Tutorial.kraj_tutoriala) {
			izlazni_indeks = 0;
		} else {
			int broj_processing_koji_indeks = Random.Range(0,1000);
			int donja_granica_prvog_procenta = (int)(procenat_cestih_itema * 10);
			int donja_granica_drugog_procenta = (int)(procenat_srednjih_itema * 10);
			int donja_granica_treceg_procenta = (int)(procenat_retkih_itema * 10);
			if (broj_processing_koji_indeks > (donja_granica_prvog_procenta + donja_granica_drugog_procenta + donja_granica_treceg_procenta)) {
				izlazni_indeks = indeksi_najredjih_itema[0];
			} else if (broj_processing_koji_indeks > (donja_granica_prvog_procenta + donja_granica_drugog_procenta)) {
				int broj_indeksa_retki = Random.Range(0,indeksi_retkih_itema.Length);
				izlazni_indeks = indeksi_retkih_itema[broj_indeksa_retki];
			} else if (broj_processing_koji_indeks > donja_granica_prvog_procenta) {
				int broj_indeksa_srednji = Random.Range(0,indeksi_srednjih_itema.Length);
				izlazni_indeks = indeksi_srednjih_itema[broj_indeksa_srednji];
			} else {
				int broj_indeksa_cesti = Random.Range(0,indeksi_cestih_itema.Length);
				izlazni_indeks = indeksi_cestih_itema[broj_indeksa_cesti];
			}
		}
		return izlazni_indeks;
	}

	/// <summary>
	/// Moves the cursor one slot with wraparound, then walks forward to the first inactive item,
	/// checking at most Length slots. Example: 4 items, cursor 1, item 2 active and item 3 free
	/// gives cursor 3 and true. When every item is active it returns false and the cursor stays one
	/// slot ahead.
	/// </summary>
	private bool NadjiOdgovarajuciIndeks () {
		indeks_municije++;
		if (indeks_municije == niz_itema.Length) {
			indeks_municije = 0;
		}
	
		int indeks_za_proveru = indeks_municije;
		int broj_pretrazenih = 0;
		while (niz_itema[indeks_za_proveru].gameObject.activeInHierarchy && broj_pretrazenih < niz_itema.Length){
				broj_pretrazenih++;
				indeks_za_proveru++;
				if (indeks_za_proveru == niz_itema.Length) {
					indeks_za_proveru = 0;
				}
		}
		
		if (daLiPostojiMaxbrojAktivnih) {
			if (broj_pretrazenih == niz_itema.Length) {
				return false;
			} else {
				indeks_municije = indeks_za_proveru;
				return true;
			}
		} else {
			indeks_municije = indeks_za_proveru;
			return true;
		}
	}

	#region NOVCICI

	/// <summary>
	/// Inputs to the coin reward formula. The multiplier is replaced by ProveriUpgradeOruzja on
	/// each enable.
	/// </summary>
	private int koeficijent_za_oruzja = 6; 
	private int mnozilac_za_bonus_novcice = 2;
	private bool dozvoljeno_lansiranje_novcica = true;

	private float procenat_upgrade_ovanih_oruzja;

	private void InicijalizacijaDobijanjaNovcica () {
		IzracunajGraniceHealthaZaNovcice();
		ProveriUpgradeOruzja();
	}

	/// <summary>
	/// Counts true entries in the five saved arrays "upgradeovana_1" to "upgradeovana_5" and
	/// divides by a fixed total of 93. Example: 40 upgraded gives 0.43, multiplier 5 and a band
	/// progress of 0.10.
	/// </summary>
	private void ProveriUpgradeOruzja () {
		int ukupno_elemenata = 0;
		int broj_upgradeovanih = 0;
		PlayerPrefs.SetInt("setovani_array_i_1",1);
		PlayerPrefs.SetInt("setovani_array_i_2",1);
		PlayerPrefs.SetInt("setovani_array_i_3",1);
		PlayerPrefs.SetInt("setovani_array_i_4",1);
		PlayerPrefs.SetInt("setovani_array_i_5",1);
		if (ukupno_elemenata < 1) {
			ukupno_elemenata += 19;
			ukupno_elemenata += 23;
			ukupno_elemenata += 18;
			ukupno_elemenata += 15;
			ukupno_elemenata += 18;
		}

		for (int i = 1; i < 6; i++) {
			if (PlayerPrefs.HasKey("setovani_array_i_" + i.ToString())) {
				bool[] niz = PlayerPrefsX.GetBoolArray("upgradeovana_" + i.ToString());
				for (int j = 0; j < niz.Length; j++) {
					if (niz[j]) {
						broj_upgradeovanih++;
					}
				}
			}
		}
		procenat_upgrade_ovanih_oruzja = (float)broj_upgradeovanih / (float)ukupno_elemenata;

		float razlika = 0f;

		// Each 0.11 band of the upgrade share raises the multiplier by one, from 2 to 10. razlika
		// is the progress within the band, and the top band always counts as full.
		if (procenat_upgrade_ovanih_oruzja > 0.88f) {
			mnozilac_za_bonus_novcice = 10;
			razlika = 0.11f;
		} else if (procenat_upgrade_ovanih_oruzja > 0.77f) {
			mnozilac_za_bonus_novcice = 9;
			razlika = procenat_upgrade_ovanih_oruzja - 0.77f;
		} else if (procenat_upgrade_ovanih_oruzja > 0.66f) {
			mnozilac_za_bonus_novcice = 8;
			razlika = procenat_upgrade_ovanih_oruzja - 0.66f;
		} else if (procenat_upgrade_ovanih_oruzja > 0.55f) {
			mnozilac_za_bonus_novcice = 7;
			razlika = procenat_upgrade_ovanih_oruzja - 0.55f;
		} else if (procenat_upgrade_ovanih_oruzja > 0.44f) {
			mnozilac_za_bonus_novcice = 6;
			razlika = procenat_upgrade_ovanih_oruzja - 0.44f;
		} else if (procenat_upgrade_ovanih_oruzja > 0.33f) {
			mnozilac_za_bonus_novcice = 5;
			razlika = procenat_upgrade_ovanih_oruzja - 0.33f;
		} else if (procenat_upgrade_ovanih_oruzja > 0.22f) {
			mnozilac_za_bonus_novcice = 4;
			razlika = procenat_upgrade_ovanih_oruzja - 0.22f;
		} else if (procenat_upgrade_ovanih_oruzja > 0.11f) {
			mnozilac_za_bonus_novcice = 3;
			razlika = procenat_upgrade_ovanih_oruzja - 0.11f;
		} else {
			mnozilac_za_bonus_novcice = 2;
			razlika = procenat_upgrade_ovanih_oruzja;
		}
		Osvezi_Bonus_Bar_U_Interfejsu(razlika);
	}

	public Transform bar_u_interfejsu;
	public EasyFontTextMesh tekst_multi;

	/// <summary>
	/// The label shows "x" followed by the multiplier and the suffix at index 3 of the special text
	/// table.
	/// </summary>
	private void Osvezi_Bonus_Bar_U_Interfejsu (float razlika) {
		string txt = "x" + mnozilac_za_bonus_novcice.ToString() + Spisak_Tekstova.specijalni_tekstovi[3];
		tekst_multi.Text = txt;

		if (mnozilac_za_bonus_novcice == 8) {
			Misije_Glavni_Kontroler.SendMessage("");
		}

		// Bar height runs from 0.1 for an empty band to 4.1 for a full one. For example razlika
		// 0.10 gives about 3.74.
		Vector3 zeljena_skala = new Vector3(bar_u_interfejsu.localScale.x, bar_u_interfejsu.localScale.y, bar_u_interfejsu.localScale.z);
		zeljena_skala.y = 0.1f + 4 * (razlika / 0.11f);
		bar_u_interfejsu.localScale = zeljena_skala;
	}

	/// <summary>
	/// With MaxHealth 400 the thresholds are 133 (integer division) and 1, so the second one fires
	/// only when health drops to 0 or lower.
	/// </summary>
	private void IzracunajGraniceHealthaZaNovcice () {
		int prva_granica = MaxHealth / 3;
			prva_granica_healtha = prva_granica;
		int druga_granica = 1;
			druga_granica_healtha = druga_granica;
	}

	private int prva_granica_healtha, druga_granica_healtha, treca_granica_healtha;
	/// <summary>
	/// One-shot flags per life; ResetujProveruZaNovcice clears them on each death.
	/// </summary>
	private bool proso_prvu_proveru = false, proso_drugu_proveru = false;

	private void ResetujProveruZaNovcice () {
		proso_prvu_proveru = false;
		proso_drugu_proveru = false;
	}

	/// <summary>
	/// Runs only after the tutorial. The else-if lets one hit trigger one threshold at most, so a
	/// hit that goes straight from above 133 to 0 pays only once, because the dead character takes
	/// no further hits. Unless the player has rated, each payout also starts the online check for
	/// the rate dialog.
	/// </summary>
	private void ProveriDobijanjeNovcica () {
		if (Health < prva_granica_healtha && !proso_prvu_proveru && Tutorial.kraj_tutoriala) {
			if (!PlayerPrefs.HasKey("rateovao")) {
				Komunikacija.Sistem.Proveri_Net_za_Rate();
			}

			proso_prvu_proveru = true;
			DobijaNovcice(IzracunajKolikoNovcica());
		} else if (Health < druga_granica_healtha && !proso_drugu_proveru && Tutorial.kraj_tutoriala) {
			if (!PlayerPrefs.HasKey("rateovao")) {
				Komunikacija.Sistem.Proveri_Net_za_Rate();
			}

			proso_drugu_proveru = true;
			DobijaNovcice(IzracunajKolikoNovcica());
		}
	}

	/// <summary>
	/// Works out to 7m - 8 for multiplier m, and the integer Random.Range picks from price-3 to
	/// price+2. With m=2 the price is 6 and the result 3 to 8; with m=10 it is 62 and the result 59
	/// to 64.
	/// </summary>
	private int IzracunajKolikoNovcica () {
		int izlazni_novac = 0;
		int broj_novcica_iz_gui_tekstura = -8 + mnozilac_za_bonus_novcice;
		int similirana_cena = koeficijent_za_oruzja * mnozilac_za_bonus_novcice + broj_novcica_iz_gui_tekstura;
		int razmak = 3;
		izlazni_novac = Random.Range(similirana_cena - razmak,similirana_cena + razmak);
		return izlazni_novac;
	}

	/// <summary>
	/// Only amounts from 1 to 100 start a launch.
	/// </summary>
	private void DobijaNovcice (int koliko) {
		if (dozvoljeno_lansiranje_novcica && koliko > 0 && koliko < 101) {
			StartCoroutine("Novcic",koliko);
		}
	}

	/// <summary>
	/// The counter also advances when no coin is free, so koliko_n is an upper bound. The 0.05 s
	/// gap follows only a real launch, so skipped iterations finish in the same frame.
	/// </summary>
	private IEnumerator Novcic (int koliko_n) {
		int brojac_novcica = 0;
		while (brojac_novcica < koliko_n) {
			if (NadjiOdgovarajuciIndeksNovcica()) {
				LansirajNovcic();
				yield return new WaitForSeconds(0.05f);
			}
			brojac_novcica++;
		}
		yield return null;
	}
	
	public Transform[] niz_novcica;
	private int indeks_novcica = -1;
	/// <summary>
	/// Relies on NadjiOdgovarajuciIndeksNovcica having moved the cursor to a free coin. The coin is
	/// reset and placed at the ragdoll's x and y with z fixed at -15.
	/// </summary>
	private void LansirajNovcic () {
		if (!niz_novcica[indeks_novcica].gameObject.rigidbody.isKinematic) {
			niz_novcica[indeks_novcica].gameObject.rigidbody.velocity = Vector3.zero;
		}
		niz_novcica[indeks_novcica].gameObject.SetActive(false);
		niz_novcica[indeks_novcica].gameObject.transform.position = new Vector3(AktivnaLutka.transform.position.x,AktivnaLutka.transform.position.y,-15);
		niz_novcica[indeks_novcica].gameObject.transform.parent = null;
		niz_novcica[indeks_novcica].gameObject.SetActive(true);
		
		if (EkranSettings.zvuk) {
			Kontroler_zvuka.SendMessage("Emit_Novcic");
		}
	}
	
	/// <summary>
	/// Same wrap-around search as NadjiOdgovarajuciIndeks, run over the coin pool with its own
	/// cursor.
	/// </summary>
	private bool NadjiOdgovarajuciIndeksNovcica () {
		indeks_novcica++;
		if (indeks_novcica == niz_novcica.Length) {
			indeks_novcica = 0;
		}
		
		int indeks_za_proveru = indeks_novcica;
		int broj_pretrazenih = 0;
		while (niz_novcica[indeks_za_proveru].gameObject.activeInHierarchy && broj_pretrazenih < niz_novcica.Length){
			broj_pretrazenih++;
			indeks_za_proveru++;
			if (indeks_za_proveru == niz_novcica.Length) {
				indeks_za_proveru = 0;
			}
		}
		
		if (daLiPostojiMaxbrojAktivnih) {
			if (broj_pretrazenih == niz_novcica.Length) {
				return false;
			} else {
				indeks_novcica = indeks_za_proveru;
				return true;
			}
		} else {
			indeks_novcica = indeks_za_proveru;
			return true;
		}
	}

	public Transform[] niz_dijamanata;
	
	/// <summary>
	/// Starts a burst of up to 20 diamonds spaced 0.015 s apart; the number does not depend on
	/// nivo.
	/// </summary>
	private void Casti_z_Dijamanti (int nivo) {
		StartCoroutine("Dijamant",20);
	}
	
	private IEnumerator Dijamant (int koliko_n) {
		int brojac_novcica = 0;
		while (brojac_novcica < koliko_n) {
			if (NadjiOdgovarajuciIndeksDijamanta()) {
				LansirajDijamant();
				yield return new WaitForSeconds(0.015f);
			}
			brojac_novcica++;
		}
		yield return null;
	}
	
	private int indeks_dijamanta = -1;
	/// <summary>
	/// Places the diamond like a coin but leaves its velocity unchanged.
	/// </summary>
	private void LansirajDijamant () {
		niz_dijamanata[indeks_dijamanta].gameObject.SetActive(false);
		niz_dijamanata[indeks_dijamanta].gameObject.transform.position = new Vector3(AktivnaLutka.transform.position.x,AktivnaLutka.transform.position.y,-15);
		niz_dijamanata[indeks_dijamanta].gameObject.transform.parent = null;
		niz_dijamanata[indeks_dijamanta].gameObject.SetActive(true);
		
		if (EkranSettings.zvuk) {
			Kontroler_zvuka.SendMessage("Emit_Novcic");
		}
	}
	
	/// <summary>
	/// Same wrap-around free-slot search, run over the diamond pool.
	/// </summary>
	private bool NadjiOdgovarajuciIndeksDijamanta () {
		indeks_dijamanta++;
		if (indeks_dijamanta == niz_dijamanata.Length) {
			indeks_dijamanta = 0;
		}
		
		int indeks_za_proveru = indeks_dijamanta;
		int broj_pretrazenih = 0;
		while (niz_dijamanata[indeks_za_proveru].gameObject.activeInHierarchy && broj_pretrazenih < niz_dijamanata.Length){
			broj_pretrazenih++;
			indeks_za_proveru++;
			if (indeks_za_proveru == niz_dijamanata.Length) {
				indeks_za_proveru = 0;
			}
		}
		
		if (daLiPostojiMaxbrojAktivnih) {
			if (broj_pretrazenih == niz_dijamanata.Length) {
				return false;
			} else {
				indeks_dijamanta = indeks_za_proveru;
				return true;
			}
		} else {
			indeks_dijamanta = indeks_za_proveru;
			return true;
		}
	}
	
	/// <summary>
	/// Same save-then-refresh pattern as DodajNovcic, based on the cached broj_dijamanata.
	/// </summary>
	private void DodajDijamant (int koliko) {
		PlayerPrefs.SetInt("br_dijamanata",broj_dijamanata + koliko);
		OsveziBrojOzivljavanjaDijamanataNovcica();
	}

	#endregion

	private void ZalediLika () {
		AktivnaSkripta.ZalediSe();
		if (EkranSettings.zvuk) {
			Kontroler_zvuka.SendMessage("Zaledi");
		}
	}

	/// <summary>
	/// Runs after every processed hit, so the mission flag is false once a hit has been handled.
	/// </summary>
	private void Resetuj_Za_Misije () {
		Misije_Glavna.bool_misija_10 = false;
	}

	public GameObject Tutorial_GO;
	public GameObject Kontroler_zvuka;
	public GameObject Kamcord_Dugme;
	#region ozivljavanje_efekat

	public PoolBoy Efekat_Ozivljavanja;
	
	/// <summary>
	/// Parents the effect to the ancestor three levels above the first eye object, so Oci must not
	/// be empty and the hierarchy must be that deep.
	/// </summary>
	public void Aktiviraj_Efekat_ozivljavanja () {
		Efekat_Ozivljavanja.Aktiviraj_i_Parentuj(AktivnaSkripta.Oci[0].transform.parent.parent.parent.position,
                                                  AktivnaSkripta.Oci[0].transform.parent.parent.parent);
	}

	#endregion

	/// <summary>
	/// XP sent to the level object with DodajXP on each death.
	/// </summary>
	public int xp_za_smrt = 10;

	private void Upali_Kamcord_Dugme () {
	}

	private IEnumerator Kamkord_Korutina () {
		yield return new WaitForSeconds(2.5f);
	}

	/// <summary>
	/// Called on enable and on every revival; in the shown code it only hides the button.
	/// </summary>
	private void Iskljuci_Kamcord_Dugme_i_Pocni_Snimanje () {
		Kamcord_Dugme.SetActive(false);
	}
}
