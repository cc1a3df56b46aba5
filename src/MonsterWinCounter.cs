/// <summary>
/// The monster win window: the same count-up as BigWinCounterBonus. The win is already paid when
/// the window shows, so bAwardGoldShown stays false and continuing pays nothing more.
/// </summary>
public class MonsterWinCounter : BigWinCounterBonus {
}
