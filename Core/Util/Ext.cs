namespace Util;

public static class Ext
{
    /// <summary>
    /// Runs <paramref name="set"/> on the object and returns the same object, so an object can be
    /// set up inside an expression.
    /// </summary>
    public static T Set<T>(this T obj, Action<T> set)
    {
        set(obj);
        return obj;
    }
}
