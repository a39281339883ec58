/*
 * Holds damage numbers for each weapon, grouped by weapon category and by regular versus upgrade
 * level, so they can be edited in the Unity Inspector. It has no methods. Each group is a
 * serializable nested class whose public int fields hold one value per weapon, and the outer
 * component exposes one public field per group. Values saved on the component in the Inspector
 * replace the initializers written here.
 */
using UnityEngine;

public class KontrolerDamageOruzja : MonoBehaviour {

	/// <summary>
	/// The attribute lets Unity serialize the nested class, so DBladesR shows up as a foldout of
	/// ints; without it the group would be neither shown nor saved.
	/// </summary>
	[System.Serializable]
	public class Damage_Blades_Regular {
		public int Kame_damage_regular=1;		
		public int Lepeza_damage_regular=1;
		public int Vatreni_mac_damage_regular=1;
		public int Stun_sword_damage_regular=1;	
		public int Samurai_sword_damage_regular=1;
		public int Light_saber_damage_regular=1;
		public int Testera_damage_regular=1;
		public int Shuriken_damage_regular=1;
		public int Spear_damage_regular=1;
		/// <summary>
		/// Its default is 333, while every other default in this group is 1.
		/// </summary>
		public int Buzdovan_damage_regular=333; //no mercer sprite
		public int Sekirce_damage_regular=1;
		public int Smronosna_kosa_damage_regular=1;
		public int Wolverine_claw_damage_regular=1;
		public int Zilet_damage_regular=1;
		public int Fork_damage_regular=1;
		public int Spiky_rod_damage_regular=1;
		public int Bear_trap_damage_regular=1;
		public int Teeth_toy_damage_regular=1;
		public int Swordfish_damage_regular=1;
	}
	public Damage_Blades_Regular DBladesR;
	
	[System.Serializable]
	public class Damage_Blades_Upgrade {
		public int Kame_damage_upgrade=1;		
		public int Lepeza_damage_upgrade=1;
		public int Vatreni_mac_damage_upgrade=1;
		public int Stun_sword_damage_upgrade=1;	
		public int Samurai_sword_damage_upgrade=1;
		public int Light_saber_damage_upgrade=1;
		public int Testera_damage_upgrade=1;
		public int Shuriken_damage_upgrade=1;
		public int Spear_damage_upgrade=1;
		public int Buzdovan_damage_upgrade=1; //no mercer sprite
		public int Sekirce_damage_upgrade=1;
		public int Smronosna_kosa_damage_upgrade=1;
		public int Wolverine_claw_damage_upgrade=1;
		public int Zilet_damage_upgrade=1;
		public int Fork_damage_upgrade=1;
		public int Spiky_rod_damage_upgrade=1;
		public int Bear_trap_damage_upgrade=1;
		public int Teeth_toy_damage_upgrade=1;
		public int Swordfish_damage_upgrade=1;
	}
	public Damage_Blades_Upgrade DBladesU;
	
	[System.Serializable]
	public class Damage_Puske_Regular {
		public int Pistolj_damage_regular=1;
	}
	public Damage_Puske_Regular DPuskeR;
	
	[System.Serializable]
	public class Damage_Puske_Upgrade {
		
	}
	public Damage_Puske_Upgrade DPuskeU;
	
	[System.Serializable]
	public class Damage_Bombe_Regular {
		
	}
	public Damage_Bombe_Regular DBombeR;
	
	[System.Serializable]
	public class Damage_Bombe_Upgrade {
		
	}
	public Damage_Bombe_Upgrade DBombeU;
	
	[System.Serializable]
	public class Damage_Everyday_Regular {
		
	}
	public Damage_Everyday_Regular DEverydayR;
	
	[System.Serializable]
	public class Damage_Everyday_Upgrade {
		
	}
	public Damage_Everyday_Upgrade DEverydayU;
	
	[System.Serializable]
	public class Damage_Funny_Regular {
		
	}
	public Damage_Funny_Regular DFunnyR;
	
	[System.Serializable]
	public class Damage_Funny_Upgrade {
		
	}
	public Damage_Funny_Upgrade DFunnyU;
}
