/*
 * Abstract base for loaded definitions, holding a Sha1 value that only subclasses can set.
 */
using Newtonsoft.Json.Linq;
using Util;

namespace Serial.Data.Old;

public abstract class DefinitionFile {

	public Sha1 Sha1 { get; protected set; } = null!;
	
	protected DefinitionFile() {
	}
}
