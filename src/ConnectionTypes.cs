/*
 * Declares the serializable profile records and the shared enums and delegates that the
 * connection, logging and window code pass around. ConnectionProfile and AutoSetupProfile hold one
 * array slot per connection index, sized by Global.MaxConnection. AutoSetupProfile refers to a
 * ConnectionProfile only by name, and that name is resolved against Global.ConnectionProfileStore.
 * TerminalProfile bundles the delimiter, timing, silent-time and pre/postamble settings used for
 * data conversion, and GetDefaultProfile produces a fresh default. The parameterless constructors
 * leave every field at its default value, while the name constructors allocate and fill the
 * arrays.
 */
using System;

namespace TunaTerm
{
	/// <summary>
	/// 接続プロファイル
	/// </summary>
	[Serializable]
	public class ConnectionProfile
	{
		/// <summary>
		/// Key used by the Global lookup and removal methods, which compare it with exact,
		/// case-sensitive ==.
		/// </summary>
		public string ProfileName;
		/// <summary>
		/// Each array index is a connection slot from 0 to Global.MaxConnection - 1, and a non-null
		/// entry in any of these four parameter arrays marks that slot as configured for that
		/// transport.
		/// </summary>
		public SerialParameters[] SerialParams;
		public TcpClientParameters[] TcpClientParams;
		public TcpServerParameters[] TcpServerParams;
		public UdpParameters[] UdpParams;
		public bool[] AddHeader;
		public bool[] DivideLog;
		public int[] MaxClient;
		/// <summary>
		/// LogRequired and DispWindow are jagged, so each slot gets its own inner array of
		/// ChildWindow.WindowNum flags and changing one slot's flags leaves the other slots
		/// untouched.
		/// </summary>
		public bool[][] LogRequired;
		public string[] LogFolders;
		public string[] LogFileBase;
		public string[] TmProfiles;
		public bool[][] DispWindow;

		// プロファイル情報の登録/読み込み 用サブルーチン
		public ConnectionProfile(){}
		/// <summary>
		/// Allocates every array at Global.MaxConnection entries and fills the per-slot defaults;
		/// LogFolders and LogFileBase stay null in every slot because the loop never sets them.
		/// </summary>
		public ConnectionProfile(string name)
		{
			ProfileName = name;

			SerialParams   = new SerialParameters[Global.MaxConnection];
			TcpClientParams = new TcpClientParameters[Global.MaxConnection];
			TcpServerParams = new TcpServerParameters[Global.MaxConnection];
			UdpParams      = new UdpParameters[Global.MaxConnection];
			AddHeader      = new bool[Global.MaxConnection];
			DivideLog      = new bool[Global.MaxConnection];
			MaxClient      = new int[Global.MaxConnection];
			LogRequired    = new bool[Global.MaxConnection][];
			LogFolders     = new string[Global.MaxConnection];
			LogFileBase    = new string[Global.MaxConnection];
			TmProfiles     = new string[Global.MaxConnection];
			DispWindow     = new bool[Global.MaxConnection][];

			for (int index = 0; index < Global.MaxConnection; index++)
			{
				// Null parameters mean no transport is chosen for the slot, which keeps
				// GetConfigured false until one is assigned.
				SerialParams[index] = null;
				TcpClientParams[index] = null;
				TcpServerParams[index] = null;
				UdpParams[index] = null;
				AddHeader[index] = true;
				DivideLog[index] = true;
				MaxClient[index] = 10;
				// Each slot gets a fresh all-false array of logging flags.
				LogRequired[index] = new bool[ChildWindow.WindowNum];
				TmProfiles[index] = null;
				// An array creation with both a size and an initializer compiles only when the
				// size is a constant equal to the element count, so ChildWindow.WindowNum must be
				// a constant 3. The first two flags start true and the third false, the same
				// default as Global.LastShowWindow.
				DispWindow[index] = new bool[ChildWindow.WindowNum] { true, true, false };
			}
		}

		/// <summary>
		/// このプロファイルにいずれかの接続設定が保存されているかを判定します
		/// </summary>
		/// <returns>接続設定が1つでもあればtrue、なければfalse</returns>
		public bool GetConfigured()
		{
			// Returns true at the first slot holding any of the four transport parameter sets. The
			// arrays must already be allocated, by the named constructor or by loading, because
			// the parameterless constructor leaves them null.
			for (int i = 0; i < Global.MaxConnection; i++)
			{
				if (this.SerialParams[i] != null) return true;
				if (this.TcpClientParams[i] != null) return true;
				if (this.TcpServerParams[i] != null) return true;
				if (this.UdpParams[i] != null) return true;
			}
			return false;
		}
	}

	/// <summary>
	/// Auto Setupの適用モード
	/// </summary>
	public enum AutoSetupApply : byte
	{
		/// <summary>
		/// Disabled is the zero value, which is also what the name constructor assigns.
		/// </summary>
		Disabled,
		NextTimeOnly,
		Always,
	}

	/// <summary>
	/// Auto Setupプロファイル
	/// </summary>
	[Serializable]
	public class AutoSetupProfile
	{
		public string ProfileName;
		public string ConnProfile;
		public AutoSetupApply SetupApply;
		public string[] FileToSend;
		public int[] CascadedFrom;

		// プロファイル情報の登録/読み込み 用サブルーチン
		public AutoSetupProfile() { }
		public AutoSetupProfile(string name)
		{
			ProfileName = name;
			// The connection profile is referenced by name only, so renaming or removing that
			// profile makes GetConfigured return false.
			ConnProfile = null;
			SetupApply = AutoSetupApply.Disabled;
			FileToSend = new string[Global.MaxConnection];
			CascadedFrom = new int[Global.MaxConnection];

			for (int index = 0; index < Global.MaxConnection; index++)
			{
				FileToSend[index] = null;
				// -1 marks a slot with no cascade source, the same sentinel Global.Initialize puts
				// in Global.CascadedFrom.
				CascadedFrom[index] = -1;
			}
		}

		/// <summary>
		/// True only when ConnProfile is non-null and equals, by exact string comparison, the name
		/// of some profile currently in Global.ConnectionProfileStore; a null ConnProfile skips the
		/// scan entirely.
		/// </summary>
		public bool GetConfigured()
		{
			if (ConnProfile != null)
			{
				foreach (ConnectionProfile item in Global.ConnectionProfileStore)
				{
					if (item.ProfileName == ConnProfile) return true;
				}
			}

			return false;
		}
	}

	/// <summary>
	/// ターミナル変換定義のプロファイル(ユーザー入力からターミナル変換定義へ影響を与えうるプロパティを含む)
	/// </summary>
	[Serializable]
	public class TerminalProfile
	{
		public string ProfileName;
		public DelimiterCodeType DelimiterCode;
		public SendTimingType SendTiming;
		public bool UseTxTimeTag;
		public bool UseRxTimeTag;
		public int TxSilentTime;
		public int RxSilentTime;
		public string TxPreamble;
		public string TxPostamble;
		public string RxPreamble;
		public string RxPostamble;

		public TerminalProfile(string name, DelimiterCodeType delimiter, SendTimingType timing, bool txtag, bool rxtag, int txsilent, int rxsilent, string txpreamble, string txpostamble, string rxpreamble, string rxpostamble)
		{
			ProfileName = name;
			DelimiterCode = delimiter;
			SendTiming = timing;
			UseTxTimeTag = txtag;
			UseRxTimeTag = rxtag;
			TxSilentTime = txsilent;
			RxSilentTime = rxsilent;
			TxPreamble = txpreamble;
			TxPostamble = txpostamble;
			RxPreamble = rxpreamble;
			RxPostamble = rxpostamble;
		}

		// プロファイル情報の登録/読み込み 用サブルーチン
		public TerminalProfile()
		{
		}
		/// <summary>
		/// Leaves every other field at its default: Cr delimiter and DetectDelimiter timing (the
		/// zero enum values), both time tags off, silent times 0 and null pre/postambles.
		/// </summary>
		public TerminalProfile(string name)
		{
			ProfileName = name;
		}

		/// <summary>
		/// ターミナル変換定義のデフォルト値を取得します
		/// </summary>
		/// <returns>デフォルト値</returns>
		public static TerminalProfile GetDefaultProfile()
		{
			// Builds a new instance on each call, so Global.Initialize can give every connection
			// slot its own default that can be edited without touching the others.
			TerminalProfile newProfile = new TerminalProfile("(Default)", DelimiterCodeType.Cr, SendTimingType.DetectDelimiter, false, false, 5000, 1000, "[", "T]", "[", "R]");
			return newProfile;
		}
	}

	/// <summary>
	/// ポート管理用のデリゲートとクラス
	/// </summary>
	/// 
	#region === 接続種別 ===
	/// <summary>
	/// クライアント接続のタイプ
	/// </summary>
	public enum ClientConnectionType : int
	{
		/// <summary>
		/// Void is the value Global.Initialize stores for a slot with no client transport, and the
		/// server and connection enums below use their own Void the same way.
		/// </summary>
		Serial, Tcp, Udp, Void
	};
	/// <summary>
	/// サーバー接続のタイプ
	/// </summary>
	public enum ServerConnectionType : int
	{
		Tcp, Void
	};
	/// <summary>
	/// 接続の種類
	/// </summary>
	public enum ConnectionType : int
	{
		Client, Server, Void
	};
	#endregion

	#region === データアクセス ===
	/// <summary>
	/// ファイル転送の進捗状態
	/// </summary>
	public enum FileTransferStatus : byte
	{
		All, First, Last, Others,
		/// <summary>
		/// The transfer was interrupted; it comes with no data.
		/// </summary>
		Pause
	}

	/// <summary>
	/// 送信データのソース
	/// </summary>
	public enum InputSource : byte
	{
		/// <summary>
		/// Global.Initialize starts every connection slot at Keyboard.
		/// </summary>
		Keyboard, File, Cascade, FixedPhrase
	}

	/// <summary>
	/// ターミナルプロファイルでの送受信データ変換で使用する、改行コード
	/// </summary>
	public enum DelimiterCodeType : byte
	{
		Cr, Lf, CrLf
	}

	/// <summary>
	/// ターミナルプロファイルでの送受信データ変換条件
	/// </summary>
	public enum SendTimingType : byte
	{
		DetectDelimiter, InputAndSend
	}
	#endregion

	#region === クライアント ===
	/// <summary>
	/// クライアント側動作状態管理用変数
	/// </summary>
	public struct ClientVariables
	{
		/// <summary>
		/// As a struct, an assignment copies the fields, but the two byte arrays are references, so
		/// copies still share the same buffers.
		/// </summary>
		public byte[] InternalBuffer;
		public byte[] Buffer;
		public int ClientIndex;
		public bool ClientSendEnabled;
		public string ClientName;
		public System.Drawing.Color ClientColor;
	}
	/// <summary>
	/// クライアント接続時イベントのデリゲート
	/// </summary>
	public delegate void ClientConnectedDelegate(int index);
	/// <summary>
	/// クライアント切断時イベントのデリゲート
	/// </summary>
	public delegate void ClientDisconnectedDelegate(int index, DisconnectedReason reason);
	/// <summary>
	/// クライアントによるデータ送信時イベントのデリゲート
	/// </summary>
	public delegate void ClientDataTransmittedDelegate(int index, byte[] data);
	/// <summary>
	/// クライアントによるデータ受信時イベントのデリゲート
	/// </summary>
	public delegate void ClientDataReceivedDelegate(int index, byte[] data);
	#endregion

	#region === サーバー ===
	/// <summary>
	/// クライアント接続によるサーバー準備完了イベントのデリゲート
	/// </summary>
	public delegate void ServerReadyDelegate(int index);
	/// <summary>
	/// サーバーへのクライアント接続時イベントのデリゲート
	/// </summary>
	public delegate void ServerConnectedDelegate(int index, int client);
	/// <summary>
	/// サーバーからのクライアント切断時イベントのデリゲート
	/// </summary>
	public delegate void ServerDisconnectedDelegate(int index, int client, DisconnectedReason reason);
	/// <summary>
	/// サーバーによる (特定クライアントへの) データ送信時イベントのデリゲート
	/// </summary>
	public delegate void ServerDataTransmittedDelegate(int index, int client, byte[] data, bool original);
	/// <summary>
	/// サーバーによるデータ受信時イベントのデリゲート
	/// </summary>
	public delegate void ServerDataReceivedDelegate(int index, int client, byte[] data);
	/// <summary>
	/// ポートの切断理由
	/// </summary>
	public enum DisconnectedReason : int
	{
		/// <summary>
		/// ユーザーが開始した
		/// </summary>
		User,
		/// <summary>
		/// 相手側が切断した
		/// </summary>
		Remote,
		/// <summary>
		/// サーバーが Ready 状態でない
		/// </summary>
		ServerNotReady,
		/// <summary>
		/// サーバーが接続を拒否した
		/// </summary>
		Refused,
		/// <summary>
		/// サーバーに接続できなかった
		/// </summary>
		Unreachable,
		/// <summary>
		/// ソケットエラー
		/// </summary>
		SocketError,
		/// <summary>
		/// 切断理由が不明である
		/// </summary>
		Unknown
	}
	#endregion

	/// <summary>
	/// ウインドウの種類
	/// </summary>
	public enum WindowKind : byte
	{
		/// <summary>
		/// Global casts these values to int to index the second dimension of IsWindowShown, so Tx,
		/// RxAscii and RxBinary must stay at 0, 1 and 2. Void falls outside the three window slots.
		/// </summary>
		Tx, RxAscii, RxBinary, Void
	}

	/// <summary>
	/// ログコメントの行末における改行書式
	/// </summary>
	public enum BinaryLogLinefeed : int
	{
		None, Hex, Cr, CrLf
	}

	/// <summary>
	/// 設定ファイルで利用されるアクション
	/// </summary>
	public enum LogAction : int
	{
		Open, Close, KeepState
	}

	/// <summary>
	/// 仮想キーコード
	/// </summary>
	public enum VirtualKey : int
	{
		/// <summary>
		/// The values are Win32 virtual-key codes, so a key number reported by Windows can be cast
		/// straight to this enum.
		/// </summary>
		None = 0x00,
		VK_BACK = 0x08,
		VK_CLEAR = 0x0C,
		VK_CONTROL = 0x11,
		VK_DELETE = 0x2E,
		VK_ALT = 0x12,
		VK_V = 0x56,
		VK_X = 0x58
	}

	/// <summary>
	/// 文字エンコーディングのコードページ
	/// </summary>
	public enum EncodingCode : int
	{
		/// <summary>
		/// Each value is the platform code page number, so Encoding.CodePage can be cast to this
		/// enum, as Global.IsUnicode does, and Encoding.GetEncoding accepts these numbers.
		/// </summary>
		ASCII = 20127,
		UTF8 = 65001,
		UTF7 = 65000,
		UTF16LE = 1200,
		UTF16BE = 1201,
		UTF32LE = 12000,
		UTF32BE = 12001,
		EUC_JP = 51932,
		ISO_2022_JP = 50220,
		SHIFT_JIS = 932,
		ISO_8859_1 = 28591
	}

	/// <summary>
	/// ウィンドウの配置
	/// </summary>
	public enum WindowArrangeMode : byte
	{
		/// <summary>
		/// Global.Initialize resets the arrangement to Vertical.
		/// </summary>
		Horizontal,
		Vertical
	}

	public delegate bool CheckKeyDetectedDelegate(VirtualKey key);

	/// <summary>
	/// アクティブになった子ウィンドウに対するイベント
	/// </summary>
	/// <param name="index">接続ポートのインデックス</param>
	public delegate void ChildWindowActivatedDelegate(int index);

	/// <summary>
	/// 閉じられようとしている子ウィンドウに対するイベント
	/// </summary>
	/// <param name="index">接続ポートのインデックス</param>
	/// <param name="window">ウィンドウの状態</param>
	/// <param name="e">閉じられるイベントの情報</param>
	public delegate void ChildWindowFormClosedDelegate(int index, int window, ref System.Windows.Forms.FormClosingEventArgs e);
}
