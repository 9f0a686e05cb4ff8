/*
 * Named one-character strings for icons, grouped by use: status, file and edit commands,
 * navigation, zoom, playback, signal strength and general actions. Each value is a single code
 * point in the Unicode Private Use Area, so it shows as an icon only in a font that defines glyphs
 * at those points. Each getter returns the same literal on every read, and the class holds no
 * state.
 */
namespace ELROLIA.Common.Framework;

public static class Icons
{
    public static string Error => "\uEA39";
    public static string Warning => "\uE7BA";
    public static string Info => "\uE946";
    public static string Question => "\uF142";

    public static string New => "\uE8F4";
    public static string Save => "\uE74E";
    public static string SaveAs => "\uE792";
    public static string Load => "\uED25";
    public static string Close => "\uE8BB";

    public static string Cut => "\uE8C6";
    public static string Copy => "\uE8C8";
    public static string Paste => "\uE77F";
    public static string Delete => "\uE74D";
    public static string Undo => "\uE7A7";
    public static string Redo => "\uE7A6";

    public static string Key => "\uE8D7";
    public static string Home => "\uE80F";
    public static string Lock => "\uE72E";
    public static string Unlock => "\uE785";
    public static string Printer => "\uE749";

    public static string ChevronLeft => "\uE76B";
    public static string ChevronRight => "\uE76C";

    public static string DongleFound => "\uECF3";
    public static string RadioWarning => "\uEB63";
    public static string RadioError => "\uEB5E";

    /// <summary>
    /// Five distinct glyphs cover bar counts 0 to 4, so a strength level in that range can select
    /// its property directly.
    /// </summary>
    public static string SignalBars0 => "\uE904";
    public static string SignalBars1 => "\uE905";
    public static string SignalBars2 => "\uE906";
    public static string SignalBars3 => "\uE907";
    public static string SignalBars4 => "\uE908";
    /// <summary>
    /// Reuses the four-bar glyph, so levels 4 and 5 look the same on screen.
    /// </summary>
    public static string SignalBars5 => SignalBars4;

    public static string DoubleArrowLeft => "\uEB9E";
    public static string DoubleArrowRight => "\uEB9D";
    public static string ArrowLeft => "\uF0B0";
    public static string ArrowRight => "\uF0AF";

    public static string FitPage => "\uE9A6";
    public static string ZoomIn => "\uE8A3";
    public static string ZoomOut => "\uE71F";

    public static string Play => "\uE768";
    public static string Pause => "\uE769";
    public static string Stop => "\uE71A";
    public static string HappyFace => "\uE76E";

    public static string Refresh => "\uE895";
    public static string Switch => "\uE8AB";
    public static string Download => "\uE896";
    public static string Update => "\uE777";
    public static string Checklist => "\uEE92";
    public static string Online => "\uE703";

    public static string Settings => "\uE713";
    public static string Edit => "\uE70F";

    public static string CheckMark => "\uE73E";
    public static string Heartbeat => "\uE95E";

    public static string Search => "\uE71E";
    public static string Plus => "\uE710";

    public static string Send => "\uE724";
    public static string Compile => "\uE74C";

    public static string CollapseAll => "\uF165";
    public static string ThreeDots => "\uE712";
    public static string FullCircleMask => "\uE91F";
}
