/*
 * Selects how a c3 build runs: Auto, Python or Exe.
 */
namespace Util.c3
{
    public enum C3BuildType
    {
        Auto,
        Python,
        Exe,
    }
}
