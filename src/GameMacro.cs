using UnityEngine;

/// <summary>
/// Layout and rule constants. The screen is laid out for 1024 x 768 with the origin at its centre;
/// the main floor is a grid of MainGridRows rows by MainGridCols columns of GridWidth x GridHeight cells.
/// </summary>
public static class GameMacro
{
	// Main floor grid: rows, columns, cell size, and the top-left cell's centre (main floor MainOriginX/Y,
	// sub scenes SubOriginX/Y).
	public static int MainGridRows = 7;
	public static int MainGridCols = 9;
	public static int GridWidth = 80;
	public static float GridHeight = 80f;
	public static int MainOriginX = -320;
	public static int MainOriginY = 240;
	public static int SubOriginX = -320;
	public static int SubOriginY = 240;

	public static int MaxGridRowNumber = 7;
	public static int MaxGridColNumber = 9;
	public static int totalMatrixHor = 7;
	public static int totalMatrixVer = 9;

	// Chance that a monster is magical, and of a mana drop (the latter set per floor by DMSystem).
	public static float magicalMonsterProb = 0.1f;
	public static float dropManaProb = 0.1f;

	public static int UnlockedItemSlotCount = 8;
	public static int mPropMaxNumInGame = 4;

	// Fog field: the speed taken from each monster, and the rounds per point it lasts.
	public static int fogSpeedVal = 1;
	public static float fogDelayRate = 2f;

	// Screen positions of the HUD parts that effects fly to or start from.
	public static int HeroPosX = -440;
	public static int HeroPosY = -300;
	public static int HeroBodyPosX = -440;
	public static int HeroBodyPosY = -280;
	public static int HeroLossBloodPosX = -440;
	public static int HeroLossBloodPosY = -250;
	public static int ShieldPosX = -380;
	public static int ShieldPosY = -300;
	public static int MonsterPosX = 0;
	public static int MonsterPosY = 0;
	public static int GoldPosX = 380;
	public static int GoldPosY = 340;
	public static int KeyPosX = 300;
	public static int KeyPosY = 340;
	public static int defaultFxTargetX = -440;
	public static int defaultFxTargetY = -300;
	public static int SoulGaugePosX = 440;
	public static int SoulGaugePosY = -300;
	public static int Ex_Atk_X = -440;
	public static int Ex_Atk_Y = -200;
	public static int BATTLE_MAPS_BASE_X = 0;
	public static int BATTLE_MAPS_BASE_Y = 0;
	public static int MIDDLE_POINT_POS_IN_LAYER2_X = 0;
	public static int MIDDLE_POINT_POS_IN_LAYER2_Y = 0;
	// The boss's 2 x 2 cell fade area.
	public static int FadeWidth = 160;
	public static int FadeHeight = 160;

	// Neighbour offsets: the 8 cells around the hero, the 4 a magic monster reaches, the 8 around
	// a boss, and the cells opened around the entry and exit.
	public static int[,] dArrayByHero = new int[,] { { -1, -1 }, { -1, 0 }, { -1, 1 }, { 0, -1 }, { 0, 1 }, { 1, -1 }, { 1, 0 }, { 1, 1 } };
	public static int[,] dArrayByMonsterInMagic = new int[,] { { -1, 0 }, { 1, 0 }, { 0, -1 }, { 0, 1 } };
	public static int[,] RoundArray = new int[,] { { -1, -1 }, { -1, 0 }, { -1, 1 }, { 0, -1 }, { 0, 1 }, { 1, -1 }, { 1, 0 }, { 1, 1 } };
	public static int[,] openMaskVector = new int[,] { { -1, 0 }, { 1, 0 }, { 0, -1 }, { 0, 1 } };

	// Hero attribute ratios per skill level: hp, magic, strength, dex, intelligence, stamina.
	public static int[,] heroSkillRatioMat = new int[,] { { 1, 1, 1, 1, 1, 1 } };

	/// <summary>
	/// Sets the grid to rows x cols, as the arena does for its own board.
	/// </summary>
	public static void SetGridSize(int rows, int cols)
	{
		MaxGridRowNumber = rows;
		MaxGridColNumber = cols;
		totalMatrixHor = rows;
		totalMatrixVer = cols;
	}
}
