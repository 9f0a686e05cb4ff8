using System.Diagnostics;
using Serial.Data.Old;

namespace Serial.Simplifier.Blocks;

/// <summary>
///     Represents the password block.
/// </summary>
public class PasswordsBlock
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly SettingsBlock _block;

    /// <summary>
    ///     Initializes a new instance of the <see cref="PasswordsBlock" /> class.
    /// </summary>
    public PasswordsBlock(SettingsBlock block)
    {
        if (block == null)
            throw new ArgumentNullException(nameof(block), "[NullGuard] block is null.");
        this._block = block;
    }

    public SettingsBlock Block => _block ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Old.SettingsBlock Serial.Simplifier.Blocks.PasswordsBlock::Block()' is null.");
}
