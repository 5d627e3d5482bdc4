using System.Diagnostics.Metrics;
using System.Diagnostics.Tracing;

namespace DPHwMonitoringWPF
{
	public class ProbeSetting : ProbeBase
	{
		public ProbeSetting(Func<Mapping?>? getMapping, string probeName, Func<object, bool>? isValid) : base()
		{
			_getMapping = getMapping;
			_isValid = isValid;
			Selected = false;
			Value = null;
			Name = probeName;
		}

		public override bool Valid => _valid;
		public override string Name { get; }
		public Mapping? Mapping
		{
			get
			{
				if (_getMapping != null)
				{
					return _getMapping();
				}
				else
				{
					return _mapping;
				}
			}
		}
		public override string Unit { get; set; } = "";

		private bool _valid = false;
		private Func<Mapping?>? _getMapping;
		private Mapping? _mapping;
		private Func<object, bool>? _isValid;


		/// <summary>
		/// Bits are read least significant first and may span bytes: bitPosition 12 with 6 bits
		/// takes the top 4 bits of byte offset+1 as bits 0-3 and the low 2 bits of byte offset+2 as
		/// bits 4-5.
		/// </summary>
		public int extractValue(byte[] data, int offset, int bitPosition, int nbBits)
		{
			// Adjust for byte offset
			int byteStart = offset + bitPosition / 8;
			int bitStart = bitPosition % 8;

			int value = 0;
			int bitsCollected = 0;

			while (bitsCollected < nbBits)
			{
				// Get remaining bits in the current byte
				int bitsInCurrentByte = 8 - bitStart;

				// Determine how many bits to extract from this byte
				int bitsToExtract = Math.Min(bitsInCurrentByte, nbBits - bitsCollected);

				// Mask for the bits we need to extract
				int mask = (1 << bitsToExtract) - 1;

				// Extract the bits, shift them into position, and add to the result
				value |= ((data[byteStart] >> bitStart) & mask) << bitsCollected;

				// Update counters
				bitsCollected += bitsToExtract;
				bitStart = 0; // Further bits start at the beginning of the next byte
				byteStart++; // Move to the next byte
			}

			return value;
		}

		public void UpdateValue(byte[]? settings)
		{
			var m = Mapping;
			if (m == null || settings == null)
			{
				// A probe that is still valid keeps its last value when no data or mapping
				// arrives; only an invalid one is cleared.
				if (!Valid)
				{
					ClearValue();
				}
				return;
			}
			try
			{
				var value = 0;
				// Reading starts only when the 4-byte word at GlobalOffsetInBytes fits in the
				// snapshot; otherwise the value is 0, and bits past that point can still throw,
				// which the catch turns into an invalid 0.
				if (m.GlobalOffsetInBytes + 4 <= settings.Length)
				{
					value = extractValue(
						settings,
						m.GlobalOffsetInBytes,
						m.OffsetInBits,
						m.NbBits);
				}
				Value = value;
				_valid = _isValid == null || _isValid(value);
			}
			catch (IndexOutOfRangeException e)
			{
				Console.WriteLine(e);
				Value = 0;
				_valid = false;
			}

			OnPropertyChanged("Value");
			OnPropertyChanged("Valid");
		}
		public void ClearValue()
		{
			Value = null;
			_valid = false;
			OnPropertyChanged("Value");
			OnPropertyChanged("Valid");
		}
	}
}
