using Com.Garlabex.Asn1.Runtime;

namespace AddGrpC {
public class _AddGrpCValues {
static public readonly byte[] _rtkey;
static _AddGrpCValues() {
	// Every type in this namespace passes this array to the runtime from its static constructor.
	_rtkey = new byte[64];
}

}
} // end of namespace AddGrpC
