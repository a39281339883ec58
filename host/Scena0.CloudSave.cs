// The intro's cloud-save dialog (Komunikacija_Intro.Cloud_Save_Dijalog_Intro): the game scene's dialog
// under the intro's camera; taking the saved progress there reloads the intro.
using UnityEngine;

namespace Host
{
	public static partial class Scena0
	{
		static partial void CloudSave(Komunikacija_Intro komunikacija)
		{
			var dijalozi = Scena.Obj("Dijalozi", GameObject.Find("Main Camera").transform, 0f, 0f, 20f);
			var cloud = Scena1.CloudSaveDijalog(dijalozi.transform);
			cloud.GetComponent<EkranCloudSave>().zvuk_bool = false;
			komunikacija.Cloud_Save_Dijalog_Intro = cloud;
		}
	}
}
