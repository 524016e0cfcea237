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

// Stand-in for the maker's Talrovel.Common.UiServices message list and progress indicator (outside code): the
// members the Datanorm price import calls.
namespace Talrovel.Common.UiServices.Messages
{
	public partial interface IMessageCollection
	{
		void Add(Message message);
	}

	public partial class Message
	{
		public Message(string text, string key, MessageLevel level)
		{
			Text = text;
			Key = key;
			Level = level;
		}

		public string Text { get; }

		public string Key { get; }

		public MessageLevel Level { get; }
	}

	public enum MessageLevel
	{
		Error,
		Warning,
		Info,
		Advice,
		Information,
		Protocol,
	}
}

namespace Talrovel.Common.UiServices.Progress
{
	public partial interface IProgressIndicator
	{
		void StartWork(string text, int maximum);

		int ProgressValue { get; set; }
	}
}
