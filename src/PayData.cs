/// <summary>
/// The slot machine's fixed data: the symbols, the bets, the 25 paylines and what each symbol pays.
/// </summary>
public static class PayData {

	// Symbols 0 to 10 are plain, the rest are the specials. Each reel cell is drawn evenly from all
	// of them, so there are enough plain symbols to keep three scatters (free spins) to about one
	// spin in fifteen.
	public const int totalSymbols = 16;
	public const int wildIndex = 11;
	public const int scatterIndex = 12;
	public const int bonus1Index = 13;
	public const int bonus2Index = 14;
	public const int progressiveIndex = 15;

	//free spins that three or more scatters start
	public const int totalFreeSpins = 7;

	// Total bet per spin, by bet index. SetBetIncrease caps the index at 1 to 13 by rank, and the
	// rank-up label shows 25 and then nRankGold_1 to nRankGold_13 as the new max bet, so
	// betting[1] = 25 and betting[k + 1] = nRankGold_k.
	public static readonly int[] betting = new int[] {
		25, 25, 100, 200, 500, 1000, 5000, 10000, 25000, 50000, 100000, 200000, 500000, 1000000
	};

	// Row of each reel on each payline (0 to 2, the three cells shown: a reel's items 2 to 4), as
	// the line_XY overlays that FindMatch lights for paylines 1 to 25 give them.
	public static readonly int[,] line = new int[25, 5] {
		{1, 1, 1, 1, 1},
		{0, 0, 0, 0, 0},
		{2, 2, 2, 2, 2},
		{0, 1, 2, 1, 0},
		{2, 1, 0, 1, 2},
		{0, 0, 1, 2, 2},
		{2, 2, 1, 0, 0},
		{1, 1, 0, 1, 1},
		{1, 1, 2, 1, 1},
		{0, 1, 0, 1, 0},
		{2, 1, 2, 1, 2},
		{0, 1, 1, 1, 0},
		{2, 1, 1, 1, 2},
		{1, 0, 1, 2, 1},
		{1, 2, 1, 0, 1},
		{1, 0, 0, 0, 1},
		{1, 2, 2, 2, 1},
		{0, 0, 0, 1, 2},
		{2, 2, 2, 1, 0},
		{0, 1, 2, 2, 2},
		{2, 1, 0, 0, 0},
		{0, 0, 1, 0, 0},
		{2, 2, 1, 2, 2},
		{1, 1, 1, 0, 1},
		{1, 1, 1, 2, 1}
	};

	// Pay per line bet, by symbol and by matched count minus 1 (column 0, a single symbol, is never
	// read). The wild row is read only when all five are wild; the scatter pays nothing on a line.
	public static readonly int[,] table = new int[totalSymbols, 5] {
		{0, 0, 3, 5, 10},		//0
		{0, 0, 3, 5, 10},		//1
		{0, 0, 4, 8, 15},		//2
		{0, 0, 4, 8, 15},		//3
		{0, 0, 5, 10, 20},		//4
		{0, 0, 6, 12, 30},		//5
		{0, 0, 8, 15, 40},		//6
		{0, 0, 10, 20, 60},		//7
		{0, 0, 12, 25, 80},		//8
		{0, 0, 15, 30, 100},	//9
		{0, 0, 20, 40, 125},	//10
		{0, 0, 0, 0, 1000},		//wild
		{0, 0, 0, 0, 0},		//scatter
		{0, 0, 5, 10, 25},		//bonus 1
		{0, 0, 5, 10, 25},		//bonus 2
		{0, 0, 10, 50, 500}		//progressive
	};
}
