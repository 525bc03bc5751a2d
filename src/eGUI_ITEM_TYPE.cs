/// <summary>
/// Kinds of GUI item: an image, a text or a button.
/// </summary>
public enum eGUI_ITEM_TYPE
{
	Image,
	Text,
	Button
}
