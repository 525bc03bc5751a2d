/// <summary>
/// Stages of a GUI items manager: entering, settled, exiting and exit complete.
/// </summary>
public enum eGUI_ITEMS_MANAGER_STATE
{
	Enter,
	Settled,
	Exiting ,
	ExitComplete
}
