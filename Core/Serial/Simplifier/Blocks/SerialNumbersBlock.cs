/*
 * Exposes a settings block's "serialNumbers" bytes as a SerialNumberCollection that can be indexed
 * by node number. Every read of SerialNumbers builds a new collection from the block's current
 * bytes. The bytes reach the block again through the SerialNumbers setter and the two Set
 * overloads.
 */
using Serial.Data.Dsg;
using Serial.Data.Old;
using Util;

namespace Serial.Simplifier.Blocks;

public class SerialNumbersBlock
{
    private readonly SettingsBlock _block;

    public SerialNumber this[int nodeNumber]
    {
        get => SerialNumbers[nodeNumber];
        set => SerialNumbers[nodeNumber] = value;
    }

    private SerialNumberCollection SerialNumbers
    {
        // A new collection is built on each access, so Clone returns a collection made from the
        // bytes as they are at that moment.
        get => new(_block.GetData("serialNumbers"));
        set => _block.SetData("serialNumbers", value.GetBytes());
    }

    public SerialNumbersBlock(SettingsBlock block)
    {
        if (block == null)
            throw new ArgumentNullException(nameof(block), "[NullGuard] block is null.");
        _block = block;
    }

    public SerialNumberCollection Clone() => SerialNumbers ?? throw new InvalidOperationException("[NullGuard] Return value of method 'Serial.Data.Old.SerialNumberCollection Serial.Simplifier.Blocks.SerialNumbersBlock::Clone()' is null.");

    public void Set(SerialNumberCollection newSerials)
    {
        if (newSerials == null)
            throw new ArgumentNullException(nameof(newSerials), "[NullGuard] newSerials is null.");
        SerialNumbers = newSerials;
    }

    public void Set(IdCollection ids)
    {
        if (ids == null)
            throw new ArgumentNullException(nameof(ids), "[NullGuard] ids is null.");
        // Stores the ids' array directly as the block's serialNumbers bytes, without going through
        // SerialNumberCollection.
        _block.SetData("serialNumbers", ids.ToArray());
    }
}
