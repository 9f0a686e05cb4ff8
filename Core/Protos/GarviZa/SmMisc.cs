/*
 * Holds three independent protobuf enums for front panel buttons, the app's language choice and
 * its theme key. Each member carries its wire number, and OriginalName keeps the protobuf text
 * name used when a value is written or read by name. The stored number identifies a value, not the
 * C# name. A member can be renamed, but renumbering one changes what earlier saved data means.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protos.GarviZa {

  #region Enums
  public enum FrontPanelButton {
    /// <summary>
    /// Unspecified is the zero default that an unset button field reads as. Real entries start at
    /// EStop with 1 and run without gaps.
    /// </summary>
    [pbr::OriginalName("FRONT_PANEL_BUTTON_UNSPECIFIED")] Unspecified = 0,
    [pbr::OriginalName("FRONT_PANEL_BUTTON_E_STOP")] EStop = 1,
    [pbr::OriginalName("FRONT_PANEL_BUTTON_E_STOP_IND")] EStopInd = 2,
    [pbr::OriginalName("FRONT_PANEL_BUTTON_PB_BLUE")] PbBlue = 3,
    [pbr::OriginalName("FRONT_PANEL_BUTTON_PB_RED")] PbRed = 4,
    [pbr::OriginalName("FRONT_PANEL_BUTTON_PB_GREEN")] PbGreen = 5,
    [pbr::OriginalName("FRONT_PANEL_BUTTON_PB_YELLOW")] PbYellow = 6,
    [pbr::OriginalName("FRONT_PANEL_BUTTON_PB_BLACK")] PbBlack = 7,
    [pbr::OriginalName("FRONT_PANEL_BUTTON_PB_WHITE")] PbWhite = 8,
    [pbr::OriginalName("FRONT_PANEL_BUTTON_KS_12")] Ks12 = 9,
    [pbr::OriginalName("FRONT_PANEL_BUTTON_KS_34")] Ks34 = 10,
    [pbr::OriginalName("FRONT_PANEL_BUTTON_KS_56")] Ks56 = 11,
    [pbr::OriginalName("FRONT_PANEL_BUTTON_KS_78")] Ks78 = 12,
    [pbr::OriginalName("FRONT_PANEL_BUTTON_POSITION5_DISPLAY")] Position5Display = 13,
    [pbr::OriginalName("FRONT_PANEL_BUTTON_BLINDDECKEL")] Blinddeckel = 14,
    [pbr::OriginalName("FRONT_PANEL_BUTTON_M12_FEMALE")] M12Female = 15,
    [pbr::OriginalName("FRONT_PANEL_BUTTON_LARGE_E_STOP")] LargeEStop = 16,
    [pbr::OriginalName("FRONT_PANEL_BUTTON_E_STOP_BLOCK")] EStopBlock = 17,
    [pbr::OriginalName("FRONT_PANEL_BUTTON_SWITCH")] Switch = 18,
    // No definition in the tree has the next member; the app stores it, so its value is assumed.
    [pbr::OriginalName("FRONT_PANEL_BUTTON_CERT")] Cert = 19,
  }

  public enum GarviZaLanguage {
    /// <summary>
    /// Unspecified (0) is what a language that was never stored reads as. SystemDefault is a
    /// separate, explicit value stored as 1.
    /// </summary>
    [pbr::OriginalName("GARVIZA_LANGUAGE_UNSPECIFIED")] Unspecified = 0,
    [pbr::OriginalName("GARVIZA_LANGUAGE_SYSTEM_DEFAULT")] SystemDefault = 1,
    [pbr::OriginalName("GARVIZA_LANGUAGE_ENGLISH")] English = 2,
    [pbr::OriginalName("GARVIZA_LANGUAGE_GERMAN")] German = 3,
    [pbr::OriginalName("GARVIZA_LANGUAGE_SWEDISH")] Swedish = 4,
    [pbr::OriginalName("GARVIZA_LANGUAGE_SPANISH")] Spanish = 5,
    [pbr::OriginalName("GARVIZA_LANGUAGE_ITALIAN")] Italian = 6,
    // No definition in the tree has the next member; the app stores it, so its value is assumed.
    [pbr::OriginalName("GARVIZA_LANGUAGE_EN_GB")] EnGb = 7,
  }

  public enum GarviZaThemeKey {
    /// <summary>
    /// Only Light and Dark name a theme. Zero, the unset default, names none, so a lookup keyed by
    /// this enum needs a case for it.
    /// </summary>
    [pbr::OriginalName("GARVIZA_THEME_KEY_UNSPECIFIED")] Unspecified = 0,
    [pbr::OriginalName("GARVIZA_THEME_KEY_LIGHT")] Light = 1,
    [pbr::OriginalName("GARVIZA_THEME_KEY_DARK")] Dark = 2,
  }

  #endregion

}

#endregion Designer generated code
