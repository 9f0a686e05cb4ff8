/*
 * Loads a YAML manifest into this object graph and then validates it from the top down.
 * ReadManifest reads the whole stream as text, deserializes it with one shared deserializer and
 * runs Verify. Verify checks required properties, the fixed format type and version, the metadata,
 * and then each file entry. Any deserialization or validation failure reaches the caller as a
 * FormatException that wraps the original error.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using YamlDotNet.Serialization;
using YamlDotNet.Serialization.NamingConventions;

namespace Util.Firmware;

public class BinCollectionManifest
{
	private string? _formatType;
	private readonly Dictionary<string, BinCollectionFile> _files = new Dictionary<string, BinCollectionFile>();
	private BinCollectionMetaData? _metadata;
	/// <summary>
	/// Built once and shared by every call. The underscored convention maps property names to keys,
	/// for example DescriptiveName to descriptive_name, except where a YamlMember alias turns the
	/// convention off.
	/// </summary>
	private static readonly IDeserializer ManifestDeserializer = new DeserializerBuilder().WithNamingConvention(UnderscoredNamingConvention.Instance).Build();
	[YamlMember(Alias = "FORMAT_TYPE", ApplyNamingConventions = false)]
	public required string FormatType
	{
		get
		{
			return _formatType ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String Util.Firmware.BinCollectionManifest::FormatType()' is null.");
		}
		set
		{
			if (value == null)
			{
				throw new ArgumentNullException("value", "[NullGuard] Cannot set the value of property 'System.String Util.Firmware.BinCollectionManifest::FormatType()' to null.");
			}
			_formatType = value;
		}
	}

	[YamlMember(Alias = "FORMAT_VERSION", ApplyNamingConventions = false)]
	public required int FormatVersion { get; set; }

	public required BinCollectionMetaData Metadata
	{
		get
		{
			return _metadata ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Firmware.BinCollectionMetaData Util.Firmware.BinCollectionManifest::Metadata()' is null.");
		}
		set
		{
			if (value == null)
			{
				throw new ArgumentNullException("value", "[NullGuard] Cannot set the value of property 'Util.Firmware.BinCollectionMetaData Util.Firmware.BinCollectionManifest::Metadata()' to null.");
			}
			_metadata = value;
		}
	}

	public required Dictionary<string, BinCollectionFile> Files
	{
		get
		{
			return _files ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.Collections.Generic.Dictionary`2<System.String,Util.Firmware.BinCollectionFile> Util.Firmware.BinCollectionManifest::Files()' is null.");
		}
		init
		{
			if (value == null)
			{
				throw new ArgumentNullException("value", "[NullGuard] Cannot set the value of property 'System.Collections.Generic.Dictionary`2<System.String,Util.Firmware.BinCollectionFile> Util.Firmware.BinCollectionManifest::Files()' to null.");
			}
			_files = value;
		}
	}

	/// <summary>
	/// The stream is read to the end before the try block, so read errors propagate unwrapped
	/// rather than as FormatException. Disposing the reader also closes the caller's stream.
	/// </summary>
	public static BinCollectionManifest ReadManifest(Stream stream)
	{
		if (stream == null)
		{
			throw new ArgumentNullException("stream", "[NullGuard] stream is null.");
		}
		using StreamReader streamReader = new StreamReader(stream);
		string yaml = streamReader.ReadToEnd();
		try
		{
			// The required modifier is enforced only at compile time for object initializers, so
			// the deserializer can leave required properties unset; Verify is what catches that at
			// runtime.
			BinCollectionManifest binCollectionManifest = ManifestDeserializer.Deserialize<BinCollectionManifest>(yaml);
			binCollectionManifest.Verify();
			return binCollectionManifest;
		}
		catch (Exception ex)
		{
			throw new FormatException("Manifest was invalid.", ex);
		}
	}

	private void Verify()
	{
		RequiredMemberVerifier.VerifyObjectRequiredFields(this);
		// This comparison is ordinal and case-sensitive, so a lowercase variant fails. This check
		// and the version check both throw InvalidOperationException, which ReadManifest rewraps.
		if (FormatType != "BINCOLL")
		{
			throw new InvalidOperationException("Invalid format type: " + FormatType);
		}
		if (FormatVersion != 1)
		{
			throw new InvalidOperationException($"Unknown format version: {FormatVersion}");
		}
		Metadata.Verify();
		foreach (BinCollectionFile value in Files.Values)
		{
			value.Verify();
		}
	}
}
