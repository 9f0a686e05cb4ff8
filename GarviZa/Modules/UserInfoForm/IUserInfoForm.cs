namespace GarviZa.Modules.UserInfoForm;

/// <summary>
/// The startup form that asks for the user's name and company when they are missing.
/// </summary>
public interface IUserInfoForm
{
}
