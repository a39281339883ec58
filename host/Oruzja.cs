// The weapons of the catalogue: what the scene's inspector held for each card. A row is (category
// 1..5, slot in its list, name, child index of the normal rig, child index of the upgraded rig,
// family); a rig is that child of OruzjaGlavniHolder, and its weapon number r_b_oruzja = index + 1.
// The family names the class that the rig is built for: mostly the rig's input controller, else the
// class of what the rig places, throws or spawns (e.g. Jastuk_Perca, KontrolerOrigami, Ice_Block).
// Row comments: "r n/u" = the normal/upgraded r_b_oruzja, then where the game's code names them:
// Zvuk = KontrolerZvuka (Puca, Menja_Sarzer, Eksplozija, Bacanje, Ubod, Skok), Misije = Misije_Glavna,
// Health = KontrolerHealth, Uput<X> = Uputstvo_Za_Koriscenje_Oruzja_<X> (its case labels are child indices).
namespace Host
{
	public class Oruzje
	{
		public int Kategorija;   // 1..5 (upgradeovana_<Kategorija>)
		public int Mesto;        // slot in its category list, 0-based
		public string Ime;       // a short English name
		public int Indeks;       // child index of the normal rig = r_b - 1
		public int IndeksUpgrade;// child index of the upgraded rig
		public string Porodica;  // the controller family: the main script class name of the rig, e.g. "KontrolerPuske", "KontrolerLukIStrela"

		public Oruzje(int kategorija, int mesto, string ime, int indeks, int indeksUpgrade, string porodica)
		{
			Kategorija = kategorija;
			Mesto = mesto;
			Ime = ime;
			Indeks = indeks;
			IndeksUpgrade = indeksUpgrade;
			Porodica = porodica;
		}
	}

	public static class Oruzja
	{
		public static readonly Oruzje[] Sva = {
			// ---- 1: Blades ("Sekirce", 19). Children = the case labels of UputBlades.
			new Oruzje(1, 0, "Throwing Axe", 0, 199, "KontrolerSamoPostavi"),         // r 1/200 Zvuk.Bacanje/Ubod "akside"; UputBlades 0; ammo KontrolerShurikeni
			new Oruzje(1, 1, "Throwing Fans", 5, 200, "KontrolerKamenjeLepeza"),      // r 6/201 KontrolerKamenjeLepeza default 6; Bacanje/Ubod; UputBlades 5
			new Oruzje(1, 2, "Blade Boomerang", 28, 207, "KontrolerBumerang"),        // r 29/208 Bacanje/Ubod "boomerang"; UputBlades 28
			new Oruzje(1, 3, "Spears", 30, 212, "KontrolerKamenjeLepeza"),            // r 31/213 Bacanje/Ubod; UputBlades 30; ammo KontrolerLepeza
			new Oruzje(1, 4, "Shuriken", 31, 213, "KontrolerSamoPostavi"),            // r 32/214 Bacanje/Ubod; UputBlades 31; ammo KontrolerShurikeni
			new Oruzje(1, 5, "Knife", 12, 204, "KontrolerTapHold"),                   // r 13/205 Ubod "Knife"; KontrolerSvetleciMac checks r 13; UputBlades 12
			new Oruzje(1, 6, "Saw", 127, 205, "KontrolerTapHoldAim"),                 // r 128/206 Misije "testera"; tutorial child 127 slot 6; tempPomeranjeOruzja 206 + KontrolerMotornaTestera
			new Oruzje(1, 7, "Golden Sword", 122, 203, "KontrolerMac"),               // r 123/204 Ubod "Golden Crude sword"; UputBlades 122
			new Oruzje(1, 8, "Magic Sword", 124, 209, "KontrolerMac"),                // r 125/210 Ubod "Magija sword"; UputBlades 124
			new Oruzje(1, 9, "Torch Sword", 121, 201, "KontrolerVatreniMac"),         // r 122/202 Misije Torch_Sword; Health 202 burns; UputBlades 121
			new Oruzje(1, 10, "Deadly Scythe", 37, 210, "KontrolerTapHoldAim"),       // r 38/211 Misije Deadly_Scythe + saw mission; tempPomeranjeOruzja scythe, KontrolerScythe; UputBlades 37
			new Oruzje(1, 11, "Crude Sword", 123, 202, "KontrolerMac"),               // r 124/203 Ubod "Crude sword"; UputBlades 123
			new Oruzje(1, 12, "Heaven Blade", 126, 211, "KontrolerTapHoldMecanim"),   // r 127/212 Ubod "nebesa"; UputBlades 126
			new Oruzje(1, 13, "Samurai Stars", 10, 206, "KontrolerSamoPostavi"),      // r 11/207 Bacanje/Ubod; UputBlades 10 shuriken hint; ammo KontrolerShurikeni
			new Oruzje(1, 14, "Fire Ring Jaws", 33, 235, "KontrolerVilica"),          // r 34/236 Ubod + Skok (only KontrolerVilica sends Skok); UputBlades 33
			new Oruzje(1, 15, "Drill", 9, 215, "KontrolerTapHold"),                   // r 10/216 Ubod "driller"; UputBlades 9; KontrolerRTestera on the weapon
			new Oruzje(1, 16, "Mace", 26, 208, "KontrolerSamoPostavi"),               // r 27/209 KontrolerSamoPostavi 27/209 + KontrolerBuzdovanDamage default 27; UputBlades 26 club
			new Oruzje(1, 17, "Swordfish", 42, 216, "KontrolerTapHold"),              // r 43/217 Misije Swordfish; tempPomeranjeOruzja swordFishCombo, KontrolerSwordfish; UputBlades 42
			new Oruzje(1, 18, "Spiky Rod", 35, 214, "KontrolerSpikyRod"),             // r 36/215 KontrolerSpikyRod default 36; Ubod/Bacanje; UputBlades 35 thorns

			// ---- 2: Guns ("Pistoljce", 23). r 45..68 + 130, upgrades r 139..161.
			new Oruzje(2, 0, "Desert Eagle", 44, 138, "KontrolerPuske"),              // r 45/139 Misije Desert_Eagle; Puca/Menja_Sarzer
			new Oruzje(2, 1, "Semi-auto Rifle", 45, 146, "KontrolerPuske"),           // r 46/147 Puca/Menja_Sarzer
			new Oruzje(2, 2, "Bolt-action Rifle", 46, 147, "KontrolerPuske"),         // r 47/148 Puca/Menja_Sarzer
			new Oruzje(2, 3, "Water Pistol", 47, 158, "KontrolerPistoljNavodu"),      // r 48/159 Menja_Sarzer 48 only; sound via KontrolerZvuka.Water
			new Oruzje(2, 4, "Colt", 48, 140, "KontrolerPuske"),                      // r 49/141 Puca 49 then 141; Menja_Sarzer "Colt"
			new Oruzje(2, 5, "Atom Splitter", 49, 139, "KontrolerPuske"),             // r 50/140 Puca/Menja_Sarzer
			new Oruzje(2, 6, "Shotgun", 50, 144, "KontrolerPuske"),                   // r 51/145 Misije Shotgun; Puca/Menja_Sarzer
			new Oruzje(2, 7, "Sniper Rifle", 51, 145, "KontrolerPuske"),              // r 52/146 Puca/Menja_Sarzer
			new Oruzje(2, 8, "Pump Shotgun", 52, 141, "KontrolerPuske"),              // r 53/142 Puca/Menja_Sarzer
			new Oruzje(2, 9, "Tank Cannon", 53, 150, "KontrolerCiljanje"),            // r 54/151 Puca + Eksplozija (explosive shells, KontrolerMetka)
			new Oruzje(2, 10, "Minigun", 54, 149, "KontrolerPuske"),                  // r 55/150 Puca/Menja_Sarzer
			new Oruzje(2, 11, "SRIV Shotgun", 55, 142, "KontrolerPuske"),             // r 56/143 Misije SRIV_shotgun; Puca/Menja_Sarzer
			new Oruzje(2, 12, "Machine Rifle", 56, 159, "KontrolerPuske"),            // r 57/160 Puca/Menja_Sarzer
			new Oruzje(2, 13, "Crusher", 57, 148, "KontrolerPuske"),                  // r 58/149 Puca/Menja_Sarzer "Drobljace"
			new Oruzje(2, 14, "Cat Gun", 58, 155, "KontrolerPuske"),                  // r 59/156 Misije Cat_Gun; Puca; bullets KontrolerMaciciIzCatGunA
			new Oruzje(2, 15, "Plasma Rifle", 59, 153, "KontrolerPuske"),             // r 60/154 Puca/Menja_Sarzer
			new Oruzje(2, 16, "Sawed-off", 60, 152, "KontrolerPuske"),                // r 61/153 Puca/Menja_Sarzer "Sacmara"
			new Oruzje(2, 17, "Assault Rifle", 61, 151, "KontrolerPuske"),            // r 62/152 Puca/Menja_Sarzer
			new Oruzje(2, 18, "Portal Rifle", 62, 154, "KontrolerPuske"),             // r 63/155 Puca/Menja_Sarzer; Eksplozija 155
			new Oruzje(2, 19, "Flamethrower", 63, 156, "KontrolerPlamenobacac"),      // r 64/157 Misije Flame_thrower; Health 64/157 burns
			new Oruzje(2, 20, "Guitar Case Gun", 66, 157, "KontrolerPuske"),          // r 67/158 Misije Guitar_case_Gun; Puca/Menja_Sarzer
			new Oruzje(2, 21, "Half-Life Gun", 67, 143, "KontrolerPuske"),            // r 68/144 Puca
			new Oruzje(2, 22, "Freeze Gun", 129, 160, "KontrolerFreezeGun"),          // r 130/161 KontrolerFreezeGun default 130; Health 130/161 freeze; Menja_Sarzer

			// ---- 3: Bombs ("Dinamit", 18). r 15 + 70..86, upgrades r 163..180 (all pairs in Zvuk.Eksplozija).
			new Oruzje(3, 0, "Grenade", 71, 162, "KontrolerSamoPostaviTestBombe"),    // r 72/163 Eksplozija/Bacanje; Health grenades; UputBombs 71 grenade; ammo KontrolerBombeSaDraggerom
			new Oruzje(3, 1, "Firework Bomb", 70, 165, "KontrolerOskariGremiji"),     // r 71/166 Eksplozija/Bacanje; Health grenades; UputBombs 70 grenade
			new Oruzje(3, 2, "Origami Bomb", 72, 163, "KontrolerOrigami"),            // r 73/164 Eksplozija/Bacanje; Health grenades; UputBombs 72 grenade
			new Oruzje(3, 3, "Discoball", 69, 179, "KontrolerDumbbells"),             // r 70/180 Misije Discoball; Eksplozija/Bacanje
			new Oruzje(3, 4, "Snowball", 82, 173, "KontrolerKamenje"),                // r 83/174 Health 83/174 Poplavi; Puca/Eksplozija; UputBombs 82 snowball
			new Oruzje(3, 5, "Champagne Bomb", 85, 172, "KontrolerBombe"),            // r 86/173 Eksplozija/Bacanje; UputBombs 85
			new Oruzje(3, 6, "Molotov", 83, 171, "KontrolerMolotovljev"),             // r 84/172 Eksplozija/Bacanje "Pyro Fryer"; UputBombs 83
			new Oruzje(3, 7, "Land Mine", 73, 164, "KontrolerLandMineHolder"),        // r 74/165 Eksplozija; Health grenades; UputBombs 73 mine hint
			new Oruzje(3, 8, "Penguin Bombs", 78, 174, "KontrolerPostaviILocirajLika"), // r 79/175 Eksplozija; Health grenades; UputBombs 78
			new Oruzje(3, 9, "Tank", 75, 166, "KontrolerSamoPostaviZaTenk"),          // r 76/167 Eksplozija; UputBombs 75 cannonball hint
			new Oruzje(3, 10, "Catapult", 74, 178, "KontrolerKatapult_Gadjanje"),     // r 75/179 Eksplozija/Bacanje; Health grenades; ammo KontrolerKamenKatapult
			new Oruzje(3, 11, "Marble Bombs", 76, 175, "KontrolerPostaviPozicijuPo_x"), // r 77/176 Eksplozija
			new Oruzje(3, 12, "C4", 81, 167, "KontrolerSamoPostaviNaOdredjenuPoziciju"), // r 82/168 Eksplozija; Health grenades; UputBombs 81 c4
			new Oruzje(3, 13, "Bomb Drone", 80, 170, "KontrolerPostaviDrona"),        // r 81/171 Eksplozija; Health grenades; UputBombs 80
			new Oruzje(3, 14, "Missile", 79, 168, "KontrolerSamoPostaviRaketa"),      // r 80/169 Eksplozija; Health grenades; UputBombs 79
			new Oruzje(3, 15, "Unicorn Rocket", 77, 176, "KontrolerSamoPostaviRaketa"), // r 78/177 Misije Unicorn_Rocket; Eksplozija
			new Oruzje(3, 16, "Zapper Bomb", 84, 177, "KontrolerBombe"),              // r 85/178 Eksplozija
			new Oruzje(3, 17, "Nuke", 14, 169, "KontrolerSamoPostaviNuclear"),        // r 15/170 Eksplozija; Health grenades; UputBombs 14 "nuke2"

			// ---- 4: Everyday ("Pesnicka", 15). Children = UputEveryday labels except 0, plus 86.
			new Oruzje(4, 0, "Pillow", 111, 218, "Jastuk_Perca"),                     // r 112/219 Misije Pillow_Killer; KontrolerTapHoldMecanim checks 219; UputEveryday 111
			new Oruzje(4, 1, "Slapping Hand", 107, 221, "KontrolerTapHoldMecanim"),   // r 108/222 Misije Slapping_Hand; Ubod; UputEveryday 107
			new Oruzje(4, 2, "Lipstick", 89, 219, "KontrolerPoljubciZaKurmini"),      // r 90/220 Misije Lipstick; Bacanje/Ubod; UputEveryday 89 karmini
			new Oruzje(4, 3, "Boxing Glove", 90, 227, "KontrolerTapHoldAim"),         // r 91/228 Ubod; UputEveryday 90 boxing glove; KontrolerBokserskaRukavica on the weapon
			new Oruzje(4, 4, "Giant Broom", 109, 220, "KontrolerTapHold"),            // r 110/221 Misije Izbroj_Smrt 110/221; Ubod "giant broom"; UputEveryday 109
			new Oruzje(4, 5, "Bow and Arrow", 87, 223, "KontrolerLukIStrela"),        // r 88/224 tutorial child 87/223, upgradeovana_4[5]; KontrolerStrele 88/224; Bacanje
			new Oruzje(4, 6, "Cupid Bow", 88, 224, "KontrolerLukIStrela"),            // r 89/225 Misije Cupid; Bacanje; UputEveryday 88
			new Oruzje(4, 7, "Gumball Machine", 95, 226, "KontrolerAparatZaZvake"),   // r 96/227 KontrolerAparatZaZvake default 96; Bacanje/Ubod; UputEveryday 95; placed by KontrolerSamoPostaviNaOdredjenuPoziciju
			new Oruzje(4, 8, "Bird Strike", 93, 222, "KontrolerPticiceAirStrike"),    // r 94/223 Ubod pool 9 like 100/187; UputEveryday 93 pticica
			new Oruzje(4, 9, "Boomerang", 94, 229, "KontrolerBumerang"),              // r 95/230 Eksplozija (KontrolerBumerangAmmo12); UputEveryday 94 bumerang
			new Oruzje(4, 10, "Cupcake Cannon", 91, 231, "KontrolerPuske"),           // r 92/232 Puca + Eksplozija; UputEveryday 91 cupcake cannon; bullets KontrolerMetka_CornGun
			new Oruzje(4, 11, "Devil Forks", 92, 225, "KontrolerDjavoljeViljuske"),   // r 93/226 Bacanje/Eksplozija; UputEveryday 92
			new Oruzje(4, 12, "Spider Glove", 115, 228, "KontrolerSpiderGlove"),      // r 116/229 KontrolerSpiderGlove default 116; Puca; UputEveryday 115
			new Oruzje(4, 13, "Solarium", 114, 230, "KontrolerSolarijum"),            // r 115/231 Health 115/231 burns ("vatreni medved"); UputEveryday 114 solarijum
			new Oruzje(4, 14, "Magnet", 86, 217, "KontrolerMagnet"),                  // r 87/218: not named by the code, both free and next to this block

			// ---- 5: Funny ("Buzda", 18). The rest of r 97..120, upgrades r 181..198.
			new Oruzje(5, 0, "Lightning Cloud", 96, 180, "KontrolerTapHoldAimLightning"), // r 97/181: not named by the code (free pair)
			new Oruzje(5, 1, "Armadillo", 97, 185, "KontrolerArmadilo"),              // r 98/186 Puca (KontrolerArmadilo sends Puca)
			new Oruzje(5, 2, "Crossbow Pistols", 98, 184, "KontrolerLukIStrela"),     // r 99/185 KontrolerStrele "kubure"; Bacanje
			new Oruzje(5, 3, "Pigeon Strike", 99, 186, "KontrolerPticiceAirStrike"),  // r 100/187 KontrolerPticjeGovance 100/187; Ubod pool 9
			new Oruzje(5, 4, "Eye Laser", 100, 188, "KontrolerEyeLaser"),             // r 101/189 KontrolerEyeLaser default 101; Puca
			new Oruzje(5, 5, "Zombie Hand", 101, 183, "KontrolerZombiRuka"),          // r 102/184: not named by the code (free pair)
			new Oruzje(5, 6, "Trampoline", 102, 189, "KontrolerTrampolina"),          // r 103/190 Puca (KontrolerTrampolina sends Puca)
			new Oruzje(5, 7, "Comic Book", 103, 193, "KontrolerComicBook"),           // r 104/194 Eksplozija/Bacanje
			new Oruzje(5, 8, "Guillotine", 104, 195, "KontrolerGiljotina"),           // r 105/196 Misije Guillotine; Giljotina_Sec default 105
			new Oruzje(5, 9, "Sun", 105, 187, "KontrolerSunce"),                      // r 106/188 Misije Sun; KontrolerSunce default 106; Puca
			new Oruzje(5, 10, "Bear Trap", 106, 190, "KontrolerKlopka"),              // r 107/191: not named by the code (free pair)
			new Oruzje(5, 11, "Vampire Mouth", 108, 191, "KontrolerVilica"),          // r 109/192 Misije Vampire_mouth; Ubod + Skok
			new Oruzje(5, 12, "Dancing Skeleton", 110, 192, "KontrolerSkeleton"),     // r 111/193: not named by the code (free pair)
			new Oruzje(5, 13, "Black Dynamite", 112, 194, "KontrolerSamoPostaviTestBombe"), // r 113/195 Eksplozija/Bacanje; ammo KontrolerBombeSaDraggerom
			new Oruzje(5, 14, "Ice Block", 113, 197, "Ice_Block"),                    // r 114/198: not named by the code (free pair)
			new Oruzje(5, 15, "Candy Penguins", 116, 182, "KontrolerPostaviILocirajLika"), // r 117/183 Puca (KontrolerBombonePingvin sends Puca)
			new Oruzje(5, 16, "Fart", 118, 181, "KontrolerFart"),                     // r 119/182 KontrolerFart default 119; Puca -> PustiPrdez
			new Oruzje(5, 17, "Blood Gun", 119, 196, "KontrolerPuske"),               // r 120/197 Misije Izbroj_Smrt "blood gun" 120/197; Eksplozija
		};
	}
}
