/*
 * Exposes one bit of an unsigned integer held by an IEditable as a bindable boolean. The
 * constructor accepts only values boxed as ulong, uint, ushort or byte. Value reads the bit at
 * BitIndex by masking the editable's current value. Its setter rebuilds the whole integer with
 * that bit set or cleared and writes it back through the same editable. Each access reads the
 * editable afresh, so this view model keeps no copy of the bits.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Caliburn.Micro;
using Util.Inspection;

namespace Gemini.Framework.Inspector.Inspectors
{
	public class BitFieldBitViewModel : PropertyChangedBase
	{
		private readonly IEditable _editable;

		private readonly string _displayName;

		public BitFieldBitViewModel(IEditable editable, int bitIndex, string displayName)
		{
			if (editable == null)
			{
				throw new ArgumentNullException("editable", "[NullGuard] editable is null.");
			}
			if (displayName == null)
			{
				throw new ArgumentNullException("displayName", "[NullGuard] displayName is null.");
			}
			object value = editable.Value;
			// The type is checked once here, but the getter and setter check it again because they
			// read the editable's value fresh each time.
			if (!(value is ulong) && !(value is uint) && !(value is ushort) && !(value is byte))
			{
				throw new ArgumentException("Invalid type");
			}
			this._editable = editable;
			this.BitIndex = bitIndex;
			this._displayName = displayName;
		}

		public int BitIndex { get; }

		/// <summary>
		/// One-based position for display, so BitIndex 0 shows as bit 1.
		/// </summary>
		public int BitNumber
		{
			get
			{
				return this.BitIndex + 1;
			}
		}

		public string DisplayName
		{
			get
			{
				string result;
				if ((result = this._displayName) == null)
				{
					throw new InvalidOperationException("[NullGuard] Return value of property 'System.String Gemini.Framework.Inspector.Inspectors.BitFieldBitViewModel::DisplayName()' is null.");
				}
				return result;
			}
		}

		public bool Value
		{
			get
			{
				object value = this._editable.Value;
				bool result;
				if (value is ulong)
				{
					ulong longBits = (ulong)value;
					// For example, with BitIndex 3 the mask is 0b1000, so the value 0x0A (binary
					// 1010) reads as true.
					result = ((longBits & 1UL << this.BitIndex) > 0L);
				}
				else if (value is uint)
				{
					uint intBits = (uint)value;
					result = ((intBits & 1 << this.BitIndex) != 0);
				}
				else if (value is byte)
				{
					byte byteBits = (byte)value;
					result = ((byteBits & (byte)(1 << this.BitIndex)) != 0);
				}
				else
				{
					if (!(value is ushort))
					{
						throw new ArgumentException("Invalid type");
					}
					ushort shortBits = (ushort)value;
					result = ((shortBits & (ushort)(1 << this.BitIndex)) != 0);
				}
				return result;
			}
			set
			{
				// If the bit already matches, the setter returns early, so nothing is written and
				// no PropertyChanged is raised.
				if (this.Value == value)
				{
					return;
				}
				object current = this._editable.Value;
				if (current is ulong)
				{
					ulong originalLong = (ulong)current;
					ulong updatedLong = originalLong;
					// Of this line and the next, only one has an effect. For true, the OR sets the
					// bit and the AND mask is all ones. For false, the OR adds nothing and the AND
					// clears the bit. For example, 0b0101 with BitIndex 1 set to true becomes
					// 0b0111.
					updatedLong |= (((!value) ? 0UL : 1UL) << this.BitIndex);
					updatedLong &= ~(((!value) ? 1UL : 0UL) << this.BitIndex);
					this._editable.Value = updatedLong;
				}
				else if (current is uint)
				{
					uint originalInt = (uint)current;
					uint updatedInt = originalInt;
					updatedInt |= (((!value) ? 0u : 1u) << this.BitIndex);
					updatedInt &= ~(((!value) ? 1u : 0u) << this.BitIndex);
					this._editable.Value = updatedInt;
				}
				else if (current is byte)
				{
					byte originalByte = (byte)current;
					byte updatedByte = originalByte;
					updatedByte |= (byte)(((!value) ? 0 : 1) << this.BitIndex);
					updatedByte &= (byte)(~(byte)(((!value) ? 1 : 0) << this.BitIndex));
					this._editable.Value = updatedByte;
				}
				else
				{
					if (!(current is ushort))
					{
						throw new ArgumentException("Invalid type");
					}
					ushort originalShort = (ushort)current;
					ushort updatedShort = originalShort;
					updatedShort |= (ushort)(((!value) ? 0 : 1) << this.BitIndex);
					updatedShort &= (ushort)(~(ushort)(((!value) ? 1 : 0) << this.BitIndex));
					this._editable.Value = updatedShort;
				}
				// Raised only after the rebuilt integer has been written back to the editable.
				base.OnPropertyChanged(new PropertyChangedEventArgs(nameof(Value)));
			}
		}
	}
}
