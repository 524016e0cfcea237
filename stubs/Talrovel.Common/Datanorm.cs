// Stand-in for the maker's Talrovel.Common.CRC (outside code): a CRC-32 checksum over bytes added one at a time
// (small working replacement; the Datanorm graphics optimiser finds identical picture files by it).
namespace Talrovel.Common
{
	public partial class CRC
	{
		private uint _crc = 0xFFFFFFFF;

		public void AddByte(byte value)
		{
			_crc ^= value;
			for (var bit = 0; bit < 8; bit++)
				_crc = (_crc & 1) != 0 ? (_crc >> 1) ^ 0xEDB88320 : _crc >> 1;
		}

		public uint Value => ~_crc;
	}
}
