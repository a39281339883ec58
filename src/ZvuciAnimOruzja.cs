/*
 * Plays a weapon's sounds on request, each gated by its own enable flag and by the global
 * EkranSettings.zvuk switch. Sounds 1 to 5 cut off every other enabled sound once they start, 6
 * and 7 play over whatever is running, and 8 to 10 are not restarted while already playing. A
 * separate start loop plays whenever the component is enabled.
 */
using UnityEngine;

/// <summary>
/// Klasa za kontrolisanje zvuka na animacijama oruzja:
///     - svako oruzje ima 10 mogucih zvukova i jedan loop zvuk
/// </summary>
public class ZvuciAnimOruzja : MonoBehaviour
{
    /// <summary>
    /// Start loop, played from OnEnable and never stopped by ZaustaviSveOsim.
    /// </summary>
    public bool loop_zvuk_pocetak;
    public AudioSource LoopZvukPocetak;

	/// <summary>
	/// Each AudioSource is read only when its flag is set, so a sound left unassigned must keep its
	/// flag off.
	/// </summary>
	public bool zvuk_1;
	public AudioSource Zvuk1;
	
	public bool zvuk_2;
	public AudioSource Zvuk2;
	
	public bool zvuk_3;
	public AudioSource Zvuk3;
	
	public bool zvuk_4;
	public AudioSource Zvuk4;
	
	public bool zvuk_5;
	public AudioSource Zvuk5;
	
	public bool zvuk_6;
	public AudioSource Zvuk6;
	
	public bool zvuk_7;
	public AudioSource Zvuk7;
	
	public bool zvuk_8;
	public AudioSource Zvuk8;
	
	public bool zvuk_9;
	public AudioSource Zvuk9;
	
	public bool zvuk_10;
	public AudioSource Zvuk10;
	
	public bool loop_zvuk_1;
	public AudioSource LoopZvuk1;

    private void OnEnable()
    {
        if (this.loop_zvuk_pocetak)
            if (EkranSettings.zvuk)
                this.LoopZvukPocetak.Play();
    }
	
	public void Pusti_Zvuk_1 ()
	{
		if (this.zvuk_1)
			if (EkranSettings.zvuk)
			{
				this.Zvuk1.Play();
				// Runs after Play, and the argument is excluded, so this sound keeps playing while
				// the others, including the loop, stop.
				this.ZaustaviSveOsim(this.Zvuk1);
			}
	}
	
	public void Pusti_Zvuk_2 ()
	{
	    if (this.zvuk_2)
            if (EkranSettings.zvuk)
            {
                this.Zvuk2.Play();
				this.ZaustaviSveOsim(this.Zvuk2);
            }
	}
	
	public void Pusti_Zvuk_3 ()
	{
		if (this.zvuk_3)
			if (EkranSettings.zvuk)
			{
				this.Zvuk3.Play();
				this.ZaustaviSveOsim(this.Zvuk3);
			}
	}
	
	public void Pusti_Zvuk_4 ()
	{
		if (this.zvuk_4)
			if (EkranSettings.zvuk)
			{
				this.Zvuk4.Play();
				this.ZaustaviSveOsim(this.Zvuk4);
			}
	}
	
	public void Pusti_Zvuk_5 ()
	{
		if (this.zvuk_5)
			if (EkranSettings.zvuk)
			{
				this.Zvuk5.Play();
				this.ZaustaviSveOsim(this.Zvuk5);
			}
	}
	
	public void Pusti_Zvuk_6 ()
	{
		if (this.zvuk_6)
			if (EkranSettings.zvuk)
			{
				// Unlike sounds 1 to 5, nothing else is stopped here, so this sound can overlap
				// others.
				this.Zvuk6.Play();
			}
	}
	
	public void Pusti_Zvuk_7 ()
	{
		if (this.zvuk_7)
			if (EkranSettings.zvuk)
			{
				this.Zvuk7.Play();
			}
	}
	
	public void Pusti_Zvuk_8 ()
	{
		if (this.zvuk_8)
			if (EkranSettings.zvuk)
				if (!Zvuk8.isPlaying)
				    this.Zvuk8.Play();
	}
	
	public void Pusti_Zvuk_9 ()
	{
		if (this.zvuk_9)
			if (EkranSettings.zvuk)
                if(!this.Zvuk9.isPlaying)
				    this.Zvuk9.Play();
	}
	
	public void Pusti_Zvuk_10 ()
	{
		if (this.zvuk_10)
			if (EkranSettings.zvuk)
				if(!this.Zvuk10.isPlaying)
                {
                    // Playback starts 0.2 seconds into the clip, skipping its opening.
                    this.Zvuk10.time = 0.2f;
					this.Zvuk10.Play();
                }
	}
	
	public void Pusti_Loop_Zvuk ()
	{
		if (this.loop_zvuk_1)
			if (EkranSettings.zvuk)
				this.LoopZvuk1.Play();
	}
	
	/// <summary>
	/// Stops every enabled sound except the given one; LoopZvuk1 is stopped whenever its flag is
	/// set, with no exclusion.
	/// </summary>
	private void ZaustaviSveOsim (AudioSource zvuk)
	{
		if(this.zvuk_1 && zvuk != Zvuk1)
			if (this.Zvuk1.isPlaying)
				this.Zvuk1.Stop();
        if (this.zvuk_2 && zvuk != Zvuk2)
            if (this.Zvuk2.isPlaying)
                this.Zvuk2.Stop();
		if (this.zvuk_3 && zvuk != Zvuk3)
			if (this.Zvuk3.isPlaying)
				this.Zvuk3.Stop();
		if (this.zvuk_4 && zvuk != Zvuk4)
			if (this.Zvuk4.isPlaying)
				this.Zvuk4.Stop();
		if (this.zvuk_5 && zvuk != Zvuk5)
			if (this.Zvuk5.isPlaying)
				this.Zvuk5.Stop();
        if (this.zvuk_6 && zvuk != Zvuk6)
            if (this.Zvuk6.isPlaying)
                this.Zvuk6.Stop();
        if (this.zvuk_7 && zvuk != Zvuk7)
            if (this.Zvuk7.isPlaying)
                this.Zvuk7.Stop();
        if (this.zvuk_8 && zvuk != Zvuk8)
            if (this.Zvuk8.isPlaying)
				this.Zvuk8.Stop();
        if (this.zvuk_9 && zvuk != Zvuk9)
            if (this.Zvuk9.isPlaying)
                this.Zvuk9.Stop();
        if (this.zvuk_10 && zvuk != Zvuk10)
            if (this.Zvuk10.isPlaying)
                this.Zvuk10.Stop();
		if (this.loop_zvuk_1)
			if (this.LoopZvuk1.isPlaying)
				this.LoopZvuk1.Stop();
	}
	
}
