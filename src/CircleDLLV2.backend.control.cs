/*
 * Names which menu is open; the language menu is Localizations.
 */
namespace CircleDLLV2.backend.control {
	public enum Menus { None, Localizations }
}
