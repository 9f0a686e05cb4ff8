/*
 * Wraps one key of a PasswordContainer so callers can test or change that password without passing
 * the key around. Each call forwards to the container with the stored key, so the digest itself
 * lives only in the container's dictionary.
 */
using GarviZa.Data.Properties;
using System;

namespace GarviZa.Data;

public class Password
{
    private readonly PasswordContainer _container;
    private readonly string _key;

    public string Key => _key ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String GarviZa.Data.Password::Key()' is null.");

    public Password(PasswordContainer container, string key)
    {
        if (container == null)
        {
            throw new ArgumentNullException("container", "[NullGuard] container is null.");
        }
        if (key == null)
        {
            throw new ArgumentNullException("key", "[NullGuard] key is null.");
        }
        _container = container;
        _key = key;
    }

    public bool IsSet => _container.IsPasswordSet(Key);

    public bool Check(string password)
    {
        if (password == null)
        {
            throw new ArgumentNullException("password", "[NullGuard] password is null.");
        }
        // A key with nothing stored fails the check, so an unset password never matches, even an
        // empty one.
        return _container.CheckPassword(Key, password);
    }

    public void Clear()
    {
        _container.ClearPassword(Key);
    }

    public void Set(string newPassword)
    {
        if (newPassword == null)
        {
            throw new ArgumentNullException("newPassword", "[NullGuard] newPassword is null.");
        }
        _container.SetPassword(Key, newPassword);
    }
}
