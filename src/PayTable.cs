/// <summary>
/// The pay table screen. SlotMachine keeps a field of this type but never uses it; the pays
/// themselves are in PayData.
/// </summary>
public class PayTable {
}
