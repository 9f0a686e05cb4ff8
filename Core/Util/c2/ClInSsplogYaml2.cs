/*
 * Declares numeric codes for input kinds, output kinds and node kinds, each list numbered from
 * zero.
 */
namespace Util.c2 {
	public enum Ssplog2Yaml_InputType {
		dig_input 			= 0,
		u8_input 			= 1,
	}
}

namespace Util.c2 {
	public enum Ssplog2Yaml_OutputType {
		dig_output 				= 0,
		relay_output 			= 1,
		u8_output 				= 2,
	}
}

namespace Util.c2 {
	public enum Ssplog2Yaml_NodeType {
		standard 			= 0,
		repeater 			= 1,
		listener 			= 2,
	}
}
