/*
 * Stores one SHA-1 digest per password key in a dictionary that AutoMapper maps to and from a DTO.
 * The constructor builds three Password handles bound to fixed keys. Each handle sends its set,
 * clear, check and is-set calls back here with that key. Plain text is hashed with a constant
 * string appended, both when setting and when checking, so a check compares digests, never plain
 * strings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using AutoMapper;
using ELROLIA.Common.Util;
using Util;

namespace GarviZa.Data;

[AutoMap(typeof(Protos.GarviZa.PasswordContainer_DTO), ReverseMap = true)]
public class PasswordContainer : INotifyPropertyChanged
{
    public const string RemoteUpdatePasswordKey = "pw_update_via_radio";
    public const string LoadProjectPasswordKey = "pw_load_project";
    public const string EditProjectPasswordKey = "pw_edit_project";
    /// <summary>
    /// Created once in the constructor and tied to this container. They hold only a key, so
    /// clearing or replacing entries in the dictionary is seen by them at once.
    /// </summary>
    private readonly Password? _loadProjectPassword;
    private readonly Password? _editProjectPassword;
    private readonly Password? _compileAndDownload;
    public Password LoadProjectPassword => _loadProjectPassword ?? throw new InvalidOperationException("[NullGuard] Return value of property 'GarviZa.Data.Password GarviZa.Data.PasswordContainer::LoadProjectPassword()' is null.");

    public Password EditProjectPassword => _editProjectPassword ?? throw new InvalidOperationException("[NullGuard] Return value of property 'GarviZa.Data.Password GarviZa.Data.PasswordContainer::EditProjectPassword()' is null.");

    public Password CompileAndDownload => _compileAndDownload ?? throw new InvalidOperationException("[NullGuard] Return value of property 'GarviZa.Data.Password GarviZa.Data.PasswordContainer::CompileAndDownload()' is null.");

    public Dictionary<string, Sha1> Passwords => _passwords ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.Collections.Generic.Dictionary`2<System.String,ELROLIA.Common.Util.Sha1> GarviZa.Data.PasswordContainer::Passwords()' is null.");

    /// <summary>
    /// A key that is absent means not set. Clearing removes the entry, since no empty-password
    /// value is stored.
    /// </summary>
    private readonly Dictionary<string, Sha1> _passwords = new Dictionary<string, Sha1>();

    public PasswordContainer()
    {
        _loadProjectPassword = new Password(this, LoadProjectPasswordKey);
        _editProjectPassword = new Password(this, EditProjectPasswordKey);
        _compileAndDownload = new Password(this, RemoteUpdatePasswordKey);
    }

    /// <summary>
    /// Merges already-hashed entries without rehashing them. It throws on the first key already
    /// present, and entries added before that key stay in the dictionary.
    /// </summary>
    public void AddPasswords(Dictionary<string, Sha1>? passwords)
    {
        if (passwords == null)
        {
            throw new ArgumentNullException("passwords", "[NullGuard] passwords is null.");
        }
        foreach (KeyValuePair<string, Sha1> item in passwords)
        {
            item.Deconstruct(out var key, out var value);
            if (!Passwords.TryAdd(key, value))
            {
                throw new ArgumentException($"Password {key} already set.");
            }
        }
    }

    public void SetPassword(string key, string password)
    {
        if (key == null)
        {
            throw new ArgumentNullException("key", "[NullGuard] key is null.");
        }
        if (password == null)
        {
            throw new ArgumentNullException("password", "[NullGuard] password is null.");
        }
        // Overwrites any existing digest for the key, unlike AddPasswords, which throws on
        // duplicates.
        Passwords[key] = CalculatePasswordSHA1(password);
    }

    public void ClearPassword(string key)
    {
        if (key == null)
        {
            throw new ArgumentNullException("key", "[NullGuard] key is null.");
        }
        Passwords.Remove(key);
    }

    public bool CheckPassword(string key, string? password)
    {
        if (key == null)
        {
            throw new ArgumentNullException("key", "[NullGuard] key is null.");
        }
        if (password == null)
        {
            throw new ArgumentNullException("password", "[NullGuard] password is null.");
        }
        if (IsPasswordSet(key))
        {
            return Passwords[key].Equals(CalculatePasswordSHA1(password));
        }
        return false;
    }

    public bool IsPasswordSet(string key)
    {
        if (key == null)
        {
            throw new ArgumentNullException("key", "[NullGuard] key is null.");
        }
        return Passwords.ContainsKey(key);
    }

    public bool IsPasswordSet(Password? password)
    {
        if (password == null)
        {
            throw new ArgumentNullException("password", "[NullGuard] password is null.");
        }
        return Passwords.ContainsKey(password.Key);
    }

    /// <summary>
    /// Both SetPassword and CheckPassword call this, so the same appended string and hash must be
    /// used in both for digests to agree.
    /// </summary>
    public static Sha1 CalculatePasswordSHA1(string? password)
    {
        if ((object)password == null)
        {
            throw new ArgumentNullException("password", "[NullGuard] password is null.");
        }
        return Sha1.CalculateSha1(password + "<PASSWORD_SALT>");
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    protected virtual void RaisePropertyChanged([CallerMemberName] string? propertyName = null)
    {
        this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Removes every entry, so the three handles then report IsSet as false.
    /// </summary>
    public void ClearAllPasswords()
    {
        Passwords.Clear();
    }
}
