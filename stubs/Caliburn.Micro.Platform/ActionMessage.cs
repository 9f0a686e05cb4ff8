// Stand-in for Caliburn.Micro's WPF action support: the hook that invokes an action method on its target, the
// context of one invocation, and the binder that fills the method's parameters from that context.
using System.Reflection;
using System.Windows;

namespace Caliburn.Micro;

public class ActionExecutionContext
{
    public MethodInfo Method { get; set; } = null!;
    public object Target { get; set; } = null!;
    public FrameworkElement Source { get; set; } = null!;
    public DependencyObject View { get; set; } = null!;
}

public class ActionMessage
{
    public static Action<ActionExecutionContext> InvokeAction = context =>
        context.Method.Invoke(context.Target, MessageBinder.DetermineParameters(context, context.Method.GetParameters()));
}

public static class MessageBinder
{
    /// <summary>
    /// Each parameter gets the first of source, its DataContext and view that fits its type, else its default.
    /// </summary>
    public static object[] DetermineParameters(ActionExecutionContext context, ParameterInfo[] requiredParameters)
    {
        return requiredParameters.Select(p =>
            new object?[] { context.Source, context.Source?.DataContext, context.View }.FirstOrDefault(p.ParameterType.IsInstanceOfType)
            ?? (p.HasDefaultValue ? p.DefaultValue : p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null)).ToArray()!;
    }
}
