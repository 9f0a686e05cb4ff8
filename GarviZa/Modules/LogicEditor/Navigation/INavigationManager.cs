namespace GarviZa.Modules.LogicEditor.Navigation;

/// <summary>
/// Tracks painted logic blocks across navigation, allowing stepping
/// backward and forward through every recorded paint location.
/// </summary>
public interface INavigationManager
{
    /// <summary>Navigate backward to the previous painted block.</summary>
    Task NavigateBackward();

    /// <summary>Navigate forward to the next painted block.</summary>
    Task NavigateForward();

    /// <summary>Returns <c>true</c> when there is history to go back to.</summary>
    bool CanNavigateBackward();

    /// <summary>Returns <c>true</c> when there is a forward history to navigate to.</summary>
    bool CanNavigateForward();
}
