/*
 * Holds static constants for this namespace: a default validity value and a four-byte key array.
 */
namespace DENM_PDU_Descriptions
{
	public class _DENM_PDU_DescriptionsValues
	{
		public _DENM_PDU_DescriptionsValues()
		{
		}

		public static readonly long defaultValidity = 600L;

		public static readonly byte[] _rtkey = new byte[] { 0x00, 0x00, 0x00, 0x00 };
	}
}
