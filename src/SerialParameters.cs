namespace TunaTerm
{
	using System;
	using System.IO.Ports;

	/// <summary>
	/// Serializable so parameter sets can be stored and restored.
	/// </summary>
	[Serializable]
	public class SerialParameters
	{
		#region Fields
		/// <summary>
		/// Port name
		/// </summary>
		public	string		Port;
		/// <summary>
		/// Baud rate of port
		/// </summary>
		public	int			BaudRate;
		/// <summary>
		/// Stop bits
		/// </summary>
		public	StopBits	StopBits;
		/// <summary>
		/// Parity setting
		/// </summary>
		public	Parity		Parity;
		/// <summary>
		/// Data bits length
		/// </summary>
		public	int			DataBits;
		/// <summary>
		/// Handshake method
		/// </summary>
		public	Handshake	Handshake;
		#endregion

		#region Construction and destruction
		/// <summary>
		/// Default constructor
		/// </summary>
		public SerialParameters()
		{
		}

		/// <summary>
		/// Constructor with arguments and it's the simplest form
		/// </summary>
		/// <param name="port">Port name</param>
		/// <param name="baudrate">Data transmission speed</param>
		public SerialParameters(string port, int baudrate) : this(port, baudrate, StopBits.One, 8, Parity.None, Handshake.None)
		{
		}

		/// <summary>
		/// Constructor with full arguments
		/// </summary>
		/// <param name="port">Port name</param>
		/// <param name="baudrate">Data transmission speed</param>
		/// <param name="stopbits">Stop bits length</param>
		/// <param name="databits">Data bits length</param>
		/// <param name="parity">Parity setting</param>
		/// <param name="handshake">Handshake method</param>
		public SerialParameters(string port, int baudrate, StopBits stopbits, int databits, Parity parity, Handshake handshake)
		{
			// No check is made on any value; invalid port settings surface when SerialConnection
			// opens the port.
			Port = port;
			BaudRate = baudrate;
			StopBits = stopbits;
			DataBits = databits;
			Parity = parity;
			Handshake = handshake;
		}
		#endregion
	}
}
