/*
 * Holds the application's process-wide state as static members of Global. This includes the
 * per-connection arrays indexed from 0 to MaxConnection - 1, and the lists of terminal, connection
 * and Auto Setup profiles with name-based lookup and removal. It also keeps the most recently used
 * settings for dialogs and logs. Initialize resets every connection slot, then either reads
 * language, the stored license value, popup, encoding and Auto Setup settings from a per-user
 * registry key, or creates that key with defaults on first launch. CheckPasswd hashes a license
 * value with SHA-1, compares it with a stored digest and sets Licensed, and both it and Initialize
 * cap UserMaxConnection at 1 when unlicensed. Until Initialize runs, every member holds only its
 * field initializer value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using Microsoft.Win32;

using System.Security.Cryptography;

//==============================================
// グローバル変数
//==============================================
namespace TunaTerm
{
	/// <summary>
	/// 言語設定
	/// </summary>
	public enum Language : byte
	{
		Japanese,
		English,
	}

	/// <summary>
	/// 表示するWindowの状態
	/// </summary>
	public enum WindowStatus : byte
	{
		NotDisplayed,
		DisplayRequired,
		NowDisplayed,
	}

	/// <summary>
	/// Tunaterm のグローバル変数を提供する static クラスです
	/// </summary>
	public static class Global
	{
		// レジストリキー
		public static readonly string RegistryLocation = @"Software\BRIDEVIA\TunaTerm\v6";

		// 最初の起動であるか
		private static bool m_FirstLaunch = false;
		/// <summary>
		/// Only Initialize sets this: true when the registry key did not exist and had to be
		/// created, false otherwise.
		/// </summary>
		public static bool FirstLaunch
		{
			get { return m_FirstLaunch; }
		}

		// ユーザーが変更可能な接続数
		public static readonly int MaxConnection = 10;
		/// <summary>
		/// Starts at MaxConnection, but Initialize and CheckPasswd overwrite it with 1 unless
		/// Licensed is true; the setter stores any value as given.
		/// </summary>
		private static int m_UserMaxConnection = MaxConnection;
		public static int UserMaxConnection
		{
			get { return m_UserMaxConnection; }
			set { m_UserMaxConnection = value; }
		}

		// 使用する文字列エンコーディング
		private static Encoding m_Encoding = Encoding.UTF8;
		/// <summary>
		/// Read-only. Only Initialize changes it, loading both this and NextEncoding from the
		/// registry, while assigning NextEncoding later leaves this value as it is.
		/// </summary>
		public static Encoding CurrentEncoding
		{
			get { return m_Encoding; }
		}

		private static Encoding m_NextEncoding;
		public static Encoding NextEncoding
		{
			get { return m_NextEncoding; }
			set { m_NextEncoding = value; }
		}

		private static bool m_EncodingChangeNotice;
		public static bool EncodingChangeNotice
		{
			get { return m_EncodingChangeNotice; }
		}
		/// <summary>
		/// One-way flag: nothing here clears it except the next call to Initialize.
		/// </summary>
		public static void DoEncodingChangeNotice()
		{
			m_EncodingChangeNotice = true;
		}

		/// <summary>
		/// Casts the code page to EncodingCode and returns true only for the UTF-16 and UTF-32
		/// variants. For example, UTF-8 has code page 65001, maps to EncodingCode.UTF8 and falls to
		/// default, giving false. A code page not listed in the enum still casts and also yields
		/// false.
		/// </summary>
		public static bool IsUnicode()
		{
			switch ((EncodingCode)(CurrentEncoding.CodePage))
			{
				case EncodingCode.UTF16LE:
				case EncodingCode.UTF16BE:
				case EncodingCode.UTF32LE:
				case EncodingCode.UTF32BE:
					return true;
				default:
					return false;
			}
		}

		// 使用する言語
		private static Language m_Language = Language.Japanese;
		/// <summary>
		/// Starts as Japanese from the field initializer; Initialize replaces it from the registry,
		/// or with English on first launch.
		/// </summary>
		public static Language Launguage
		{
			get { return m_Language; }
			set { m_Language = value; }
		}

		/// <summary>
		/// Any language other than Japanese receives the English text.
		/// </summary>
		public static string SelectText(string japanese, string english)
		{
			return (m_Language == Language.Japanese) ? japanese : english;
		}

		public static string DateTimeStringFormat
		{
			// Japanese uses year-first order and English month-first order, both with a 24-hour
			// clock.
			get { return (m_Language == Language.Japanese) ? @"yyyy/MM/dd HH:mm:ss" : @"MM/dd/yyyy HH:mm:ss"; }
		}

		// コネクションポイントウインドウの表示設定
		private static bool m_PopupInfo = true;
		public static bool PopupInfo
		{
			get { return m_PopupInfo; }
			set { m_PopupInfo = value; }
		}

		/// <summary>
		/// Slot i holds the live connection for index i, or null. Replacement arrays must keep
		/// MaxConnection elements, because Initialize and GetWindowNum loop up to MaxConnection
		/// over this and the parallel arrays.
		/// </summary>
		private static Connection[] m_Connection = new Connection[MaxConnection];
		/// <summary>
		/// ポートインスタンス情報
		/// </summary>
		public static Connection[] Connection
		{
			get { return m_Connection; }
			set { m_Connection = value; }
		}

		private static InputSource[] m_ConnInputSrc = new InputSource[MaxConnection];
		/// <summary>
		/// ポートの入力元情報
		/// </summary>
		public static InputSource[] ConnInputSrc
		{
			get { return m_ConnInputSrc; }
			set { m_ConnInputSrc = value; }
		}

		/// <summary>
		/// ターミナルプロファイルの情報
		/// </summary>
		private static TerminalProfile[] m_ConnectionTerminalProfile = new TerminalProfile[MaxConnection];
		/// <summary>
		/// One profile per connection slot; Initialize gives each slot a separate default from
		/// TerminalProfile.GetDefaultProfile.
		/// </summary>
		public static TerminalProfile[] ConnectionTerminalProfile
		{
			get { return m_ConnectionTerminalProfile; }
			set { m_ConnectionTerminalProfile = value; }
		}

		/// <summary>
		/// ターミナルプロファイルのリストです
		/// </summary>
		private static List<TerminalProfile> m_TerminalProfileStore = new List<TerminalProfile>();
		public static List<TerminalProfile> TerminalProfileStore
		{
			get { return m_TerminalProfileStore; }
		}

		/// <summary>
		/// ターミナルプロファイルを追加する (シリアライズ可能に) 
		/// </summary>
		/// <param name="profile">追加するプロファイル</param>
		public static void AddTerminalProfile(TerminalProfile profile)
		{
			// Appends without checking names, so a duplicate name is stored but GetTerminalProfile
			// only ever finds the earlier entry.
			m_TerminalProfileStore.Add(profile);
		}
		
		/// <summary>
		/// 指定されるターミナルプロファイルを取得する
		/// </summary>
		/// <param name="profileName">取得するプロファイルの名前</param>
		/// <returns>nameで指定されるプロファイル(安全に失敗したらnull)</returns>
		public static TerminalProfile GetTerminalProfile(string profileName)
		{
			// Linear scan with exact, case-sensitive comparison, returning the first match or
			// null; a null name matches a profile whose name is also null.
			foreach (TerminalProfile item in m_TerminalProfileStore)
			{
				if (item.ProfileName == profileName) return item;
			}

			return null;
		}
		/// <summary>
		/// ターミナルプロファイルを削除する
		/// </summary>
		/// <param name="profile">削除したいプロファイル</param>
		/// <returns>成功すればTrue、指定したプロファイルが見つからなければFalse</returns>
		public static bool RemoveTerminalProfile(TerminalProfile profile)
		{
			// List.Remove uses Equals, and TerminalProfile declares no Equals override, so this
			// removes only that very instance and returns false for an equal-looking copy.
			return m_TerminalProfileStore.Remove(profile);
		}

		/// <summary>
		/// ターミナルプロファイルを削除する
		/// </summary>
		/// <param name="name">削除したいプロファイル名</param>
		/// <returns>成功すればTrue、指定したプロファイルが見つからなければFalse</returns>
		public static bool RemoveTerminalProfile(string profileName)
		{
			// Removes only the first profile with the given name. Returning right after Remove
			// matters, because continuing a foreach over a List that was just changed throws
			// InvalidOperationException.
			foreach (TerminalProfile item in m_TerminalProfileStore)
			{
				if (item.ProfileName == profileName) 
				{
					m_TerminalProfileStore.Remove(item);
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// 接続プロファイルの情報
		/// </summary>
		private static List<ConnectionProfile> m_ConnectionProfileStore = new List<ConnectionProfile>();
		public static List<ConnectionProfile> ConnectionProfileStore
		{
			get { return m_ConnectionProfileStore; }
		}

		/// <summary>
		/// 接続プロファイルを追加(シリアライズ可能に)
		/// </summary>
		/// <param name="profile">追加するプロファイル</param>
		public static void AddConnectionProfile(ConnectionProfile profile)
		{
			// As with terminal profiles, duplicates are accepted and lookups return the first one;
			// AutoSetupProfile.GetConfigured scans this list directly.
			m_ConnectionProfileStore.Add(profile);
		}

		/// <summary>
		/// 接続プロファイルを取得
		/// </summary>
		/// <param name="profileName">プロファイル名</param>
		/// <returns>nameで指定されるプロファイルが存在すればそのプロファイル、安全に失敗すればNULL</returns>
		public static ConnectionProfile GetConnectionProfile(string profileName)
		{
			foreach (ConnectionProfile item in m_ConnectionProfileStore)
			{
				if (item.ProfileName == profileName) return item;
			}

			return null;
		}

		/// <summary>
		/// 接続プロファイルを削除する
		/// </summary>
		/// <param name="profile">削除したいプロファイル</param>
		/// <returns>成功すればTrue、指定したプロファイルが見つからなければFalse</returns>
		public static bool RemoveConnectionProfile(ConnectionProfile profile)
		{
			// Removing a connection profile does not touch Auto Setup profiles that name it, so
			// their GetConfigured then returns false.
			return m_ConnectionProfileStore.Remove(profile);
		}

		/// <summary>
		/// 接続プロファイルを削除する
		/// </summary>
		/// <param name="name">削除したいプロファイル名</param>
		/// <returns>成功すればTrue、指定したプロファイルが見つからなければFalse</returns>
		public static bool RemoveConnectionProfile(string profileName)
		{
			// Same first-match removal as RemoveTerminalProfile(string), returning immediately
			// after changing the list.
			foreach (ConnectionProfile item in m_ConnectionProfileStore)
			{
				if (item.ProfileName == profileName)
				{
					m_ConnectionProfileStore.Remove(item);
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Auto Setupプロファイルの情報
		/// </summary>
		private static List<AutoSetupProfile> m_AutoSetupProfileStore = new List<AutoSetupProfile>();
		public static List<AutoSetupProfile> AutoSetupProfileStore
		{
			get { return m_AutoSetupProfileStore; }
		}

		/// <summary>
		/// Auto Setupプロファイルを追加(シリアライズ可能に)
		/// </summary>
		/// <param name="profile">追加するプロファイル</param>
		public static void AddAutoSetupProfile(AutoSetupProfile profile)
		{
			m_AutoSetupProfileStore.Add(profile);
		}

		/// <summary>
		/// Auto Setupプロファイルを取得
		/// </summary>
		/// <param name="profileName">プロファイル名</param>
		/// <returns>nameで指定されるプロファイルが存在すればそのプロファイル、安全に失敗すればNULL</returns>
		public static AutoSetupProfile GetAutoSetupProfile(string profileName)
		{
			foreach (AutoSetupProfile item in m_AutoSetupProfileStore)
			{
				if (item.ProfileName == profileName) return item;
			}

			return null;
		}

		/// <summary>
		/// Auto Setupプロファイルを削除する
		/// </summary>
		/// <param name="name">削除したいプロファイル名</param>
		/// <returns>成功すればTrue、指定したプロファイルが見つからなければFalse</returns>
		public static bool RemoveAutoSetupProfile(string profileName)
		{
			// Same name-based, first-match removal as the other stores, returning before the
			// enumeration continues.
			foreach (AutoSetupProfile item in m_AutoSetupProfileStore)
			{
				if (item.ProfileName == profileName)
				{
					m_AutoSetupProfileStore.Remove(item);
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// ユーザが指定した選択中のAuto Setupプロファイル名
		/// </summary>
		private static string m_SelectedAutoSetupProfile = null;
		/// <summary>
		/// Holds a profile name, not a reference. Initialize loads it from the AutoSetup registry
		/// value, and GetAutoSetupProfile returns null for it if that profile has since been
		/// removed.
		/// </summary>
		public static string SelectedAutoSetupProfile
		{
			get { return m_SelectedAutoSetupProfile; }
			set { m_SelectedAutoSetupProfile = value; }
		}

		/// <summary>
		/// 接続情報を引き継ぐ元のインデックス
		/// </summary>
		private static int[] m_CascadedFrom = new int[MaxConnection];
		/// <summary>
		/// Per-slot source index, -1 for none; Initialize resets every slot to -1, matching the
		/// sentinel used by AutoSetupProfile.
		/// </summary>
		public static int[] CascadedFrom
		{
			get { return m_CascadedFrom; }
		}

		/// <summary>
		/// 各ポートの接続形式
		/// </summary>
		private static ConnectionType[] m_Type = new ConnectionType[MaxConnection];
		/// <summary>
		/// The three type arrays run parallel to Connection, and Initialize sets all three to Void
		/// for every slot.
		/// </summary>
		public static ConnectionType[] ConnectionTypeList
		{
			get { return m_Type; }
			set { m_Type = value; }
		}
		/// <summary>
		/// 各ポートのクライアント接続形式
		/// </summary>
		private static ClientConnectionType[] m_ClientType = new ClientConnectionType[MaxConnection];
		public static ClientConnectionType[] ClientTypeList
		{
			get { return m_ClientType; }
			set { m_ClientType = value; }
		}
		/// <summary>
		/// 各ポートのサーバー接続形式
		/// </summary>
		private static ServerConnectionType[] m_ServerType = new ServerConnectionType[MaxConnection];
		public static ServerConnectionType[] ServerTypeList
		{
			get { return m_ServerType; }
			set { m_ServerType = value; }
		}
		/// <summary>
		/// TM/YYYY/MMDD/hhmmss形式のヘッダを付加するかどうかの設定
		/// </summary>
		private static bool[] m_AddHeader = new bool[MaxConnection];
		public static bool[] AddHeader
		{
			get { return m_AddHeader; }
			set { m_AddHeader = value; }
		}
		/// <summary>
		/// チャットモードを使用しているかどうか
		/// </summary>
		private static bool[] m_IsChatMode = new bool[MaxConnection];
		public static bool[] IsChatMode
		{
			get { return m_IsChatMode; }
			set { m_IsChatMode = value; }
		}
		/// <summary>
		/// サーバー接続の相手先名
		/// </summary>
		private static string[] m_ServerName = new string[MaxConnection];
		public static string[] ServerName
		{
			get { return m_ServerName; }
			set { m_ServerName = value; }
		}
		/// <summary>
		/// 現在有効なポートのインデックス
		/// </summary>
		private static int m_ActiveConnectionIndex = -1;
		/// <summary>
		/// -1 means no connection is active; Initialize resets it to -1.
		/// </summary>
		public static int ActiveConnectionIndex
		{
			get { return m_ActiveConnectionIndex; }
			set { m_ActiveConnectionIndex = value; }
		}
		/// <summary>
		/// 確立した接続の数
		/// </summary>
		private static int m_ConnectionCount = 0;
		public static int ConnectionCount
		{
			get { return m_ConnectionCount; }
			set { m_ConnectionCount = value; }
		}
		/// <summary>
		/// 最後にファイル送信処理を実行した時刻
		/// </summary>
		private static DateTime m_LastFileTransferExec = DateTime.MinValue;
		/// <summary>
		/// Holds DateTime.MinValue until the first assignment, so an elapsed-time check against it
		/// sees a very large interval.
		/// </summary>
		public static DateTime LastFileTransferExec
		{
			get { return m_LastFileTransferExec; }
			set { m_LastFileTransferExec = value; }
		}

		/// <summary>
		/// 各入力窓での接続履歴(TCP/IPアドレスもしくはサーバー名)
		/// </summary>
		private static List<string> m_AddressMem = new List<string>();
		/// <summary>
		/// Returned by reference with no setter, so callers add to and clear this same list.
		/// </summary>
		public static List<string> AddressMem
		{
			get { return m_AddressMem; }
		}
		/// <summary>
		/// 前回使用したシリアルポート接続設定
		/// </summary>
		private static SerialParameters m_LastSerialSet = null;
		public static SerialParameters LastSerialSet
		{
			get { return m_LastSerialSet; }
			set { m_LastSerialSet = value; }
		}
		/// <summary>
		/// 前回使用したTCPクライアント接続設定
		/// </summary>
		private static TcpClientParameters m_LastTcpClientSet = null;
		public static TcpClientParameters LastTcpClientSet
		{
			get { return m_LastTcpClientSet; }
			set { m_LastTcpClientSet = value; }
		}
		/// <summary>
		/// 前回使用したTCPサーバー接続設定
		/// </summary>
		private static TcpServerParameters m_LastTcpServerSet = null;
		public static TcpServerParameters LastTcpServerSet
		{
			get { return m_LastTcpServerSet; }
			set { m_LastTcpServerSet = value; }
		}
		/// <summary>
		/// 前回使用したUDP接続設定
		/// </summary>
		private static UdpParameters m_LastUdpSet = null;
		public static UdpParameters LastUdpSet
		{
			get { return m_LastUdpSet; }
			set { m_LastUdpSet = value; }
		}
		/// <summary>
		/// 最後に選択したタブ
		/// </summary>
		private static int m_LastSelectedTab = 0;
		public static int LastSelectedTab
		{
			get { return m_LastSelectedTab; }
			set { m_LastSelectedTab = value; }
		}
		/// <summary>
		/// 最後に使用したTerminalProfile名
		/// </summary>
		private static string m_LastTerminalProfile = null;
		public static string LastTerminalProfile
		{
			get { return m_LastTerminalProfile; }
			set { m_LastTerminalProfile = value; }
		}
		/// <summary>
		///  ウィンドウの開閉状態
		/// </summary>
		private static bool[] m_LastShowWindow = new bool[ChildWindow.WindowNum] { true, true, false };
		/// <summary>
		/// One flag per child window, ChildWindow.WindowNum long, with the same true, true, false
		/// default as a new ConnectionProfile's DispWindow.
		/// </summary>
		public static bool[] LastShowWindow
		{
			get { return m_LastShowWindow; }
			set { m_LastShowWindow = value; }
		}
		/// <summary>
		/// ログの自動保存設定
		/// </summary>
		private static bool[] m_LastLogSettings = new bool[4] { false, true, true, false };
		/// <summary>
		/// Fixed at four flags; the first and last start false and the middle two true.
		/// </summary>
		public static bool[] LastLogSettings
		{
			get { return m_LastLogSettings; }
			set { m_LastLogSettings = value; }
		}
		/// <summary>
		/// ログの自動保存で使用するファイル名
		/// </summary>
		private static string m_LastLogFileBase = @"%TIME%";
		public static string LastLogFileBase
		{
			get { return m_LastLogFileBase; }
			set { m_LastLogFileBase = value; }
		}
		/// <summary>
		/// ログファイルの保存ディレクトリ
		/// </summary>
		private static string m_LastLogDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
		/// <summary>
		/// Defaults to the current user's desktop folder, resolved when the static fields of Global
		/// are initialized.
		/// </summary>
		public static string LastLogDirectory
		{
			set { m_LastLogDirectory = value; }
			get { return m_LastLogDirectory; }
		}
		/// <summary>
		/// 固定電文のデータ
		/// </summary>
		private static byte[][] m_FixedPhrasesData = new byte[36][];
		/// <summary>
		/// 36 slots, each null until phrase data is assigned.
		/// </summary>
		public static byte[][] FixedPhrasesData
		{
			get { return m_FixedPhrasesData; }
			set { m_FixedPhrasesData = value; }
		}
		/// <summary>
		/// 表示中のウインドウの状態
		/// </summary>
		private static WindowStatus[,] m_IsWindowShown = new WindowStatus[MaxConnection, ChildWindow.WindowNum];
		/// <summary>
		/// Indexed as [connection slot, (int)WindowKind]; only NowDisplayed counts as shown in
		/// GetWindowNum.
		/// </summary>
		public static WindowStatus[,] IsWindowShown
		{
			get { return m_IsWindowShown; }
			set { m_IsWindowShown = value; }
		}
		/// <summary>
		/// Counts windows in the NowDisplayed state for one slot; DisplayRequired does not count.
		/// For example, Tx NowDisplayed, RxAscii DisplayRequired and RxBinary NotDisplayed gives 1.
		/// An index outside 0 to MaxConnection - 1 throws IndexOutOfRangeException.
		/// </summary>
		public static int GetWindowNum(int index)
		{
			int retVal = 0;
			for (int i = 0; i < ChildWindow.WindowNum; i++)
			{
				if (m_IsWindowShown[index, i] == WindowStatus.NowDisplayed)
				{
					retVal++;
				}
			}
			return retVal;
		}
		/// <summary>
		/// Same count for every slot at once, returned in a new array of MaxConnection entries.
		/// </summary>
		public static int[] GetWindowNum()
		{
			int[] retVals = new int[MaxConnection];
			for (int index = 0; index < MaxConnection; index++)
			{
				retVals[index] = 0;
				for (int i = 0; i < ChildWindow.WindowNum; i++)
				{
					if (m_IsWindowShown[index, i] == WindowStatus.NowDisplayed)
					{
						retVals[index]++;
					}
				}
			}
			return retVals;
		}
		private static WindowArrangeMode m_WindowArrangeMode = WindowArrangeMode.Vertical;
		public static WindowArrangeMode WindowArrangeMode
		{
			get { return m_WindowArrangeMode; }
			set { m_WindowArrangeMode = value; }
		}
		// フォルダ参照ダイアログ
		internal static FolderBrowserDialog FolderBrowserDialog_LogFolder = new FolderBrowserDialog();

		/// <summary>
		/// サイレントチャンネルからの起動であるか
		/// </summary>
		private static bool m_SlientMode = false;
		/// <summary>
		/// Initialize overwrites this with its isSilentStart argument.
		/// </summary>
		public static bool SilentMode
		{
			get { return m_SlientMode; }
			set { m_SlientMode = value; }
		}

		/// <summary>
		/// 正規ユーザー用に発行するパスワードのハッシュ
		/// </summary>
		private static byte[] m_HashedPasswd = new byte[] { 
				0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
				0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
		};

		/// <summary>
		/// ライセンス中であるか
		/// </summary>
		private static bool m_Licensed;
		/// <summary>
		/// Read-only from outside. CheckPasswd sets it from the digest comparison, and Initialize
		/// sets it false on first launch or when the stored value cannot be read or decoded.
		/// </summary>
		public static bool Licensed
		{
			get { return m_Licensed; }
		}

		//--------------------------------------
		// 状態の初期化
		//--------------------------------------
		/// <summary>
		/// パスワードのチェックを行う
		/// </summary>
		/// <param name="passwd">パスワードの内容</param>
		public static void CheckPasswd(byte[] passwd, bool writeReg)
		{
			// With writeReg true, the value is first stored under the existing registry key. If
			// that key does not exist, the method marks the user unlicensed, caps connections at 1
			// and returns without hashing.
			if (writeReg)
			{
				// レジストリに書き込む
				RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryLocation, true);
				if (key == null)
				{
					m_Licensed = false;
					m_UserMaxConnection = 1;
					return;
				}

				// 逆転させ、Base64で変換し、レジストリに登録
				byte[] revPasswd = new byte[passwd.Length];
				// The stored form reverses the byte order and inverts every bit, a transform that
				// undoes itself. For example, {0x01, 0x02} becomes {0xFD, 0xFE}, and Initialize
				// runs the same loop to turn {0xFD, 0xFE} back into {0x01, 0x02}.
				for (int i = 0; i < passwd.Length; i++)
				{
					revPasswd[i] = (byte)~passwd[passwd.Length - i - 1];
				}
				string b64Value = System.Convert.ToBase64String(revPasswd);
				// A null name writes the key's default value, which Initialize reads back with
				// GetValue(null).
				key.SetValue(null, b64Value, RegistryValueKind.String);

				key.Close();
			}

			// ハッシュを計算し、一致するか確認する
			SHA1 hash = new SHA1Managed();
			// The local parameter is replaced by its SHA-1 digest, which is always 20 bytes; the
			// caller's array itself is not modified.
			passwd = hash.ComputeHash(passwd);

			// A length mismatch means unlicensed; otherwise the byte loop stops at the first
			// differing byte.
			if (passwd.Length != m_HashedPasswd.Length) m_Licensed = false;
			else
			{
				bool isMatch = true;
				for (int i = 0; i < passwd.Length; i++)
				{
					if (passwd[i] != m_HashedPasswd[i])
					{
						isMatch = false;
						break;
					}
				}
				m_Licensed = isMatch;
			}

			// Licensed users get all MaxConnection (10) slots, others exactly 1.
			m_UserMaxConnection	= (m_Licensed ? MaxConnection : 1);
		}

		/// <summary>
		/// Tunatermグローバル変数の内容を初期化する
		/// </summary>
		public static void Initialize(bool isSilentStart)
		{
			// 各要素を初期化する
			for (int index = 0; index < MaxConnection; index++)
			{
				// Resets every slot to the unconnected state before reading settings, so calling
				// Initialize again discards existing connection references and per-slot choices.
				m_Connection[index] = null;
				m_ConnInputSrc[index] = InputSource.Keyboard;
				m_ConnectionTerminalProfile[index] = TerminalProfile.GetDefaultProfile();

				m_Type[index] = ConnectionType.Void;
				m_ClientType[index] = ClientConnectionType.Void;
				m_ServerType[index] = ServerConnectionType.Void;

				m_IsChatMode[index] = false;
				m_AddHeader[index] = false;

				m_ServerName[index] = null;

				m_CascadedFrom[index] = -1;

				// The chained assignment sets all three window kinds of this slot to NotDisplayed.
				m_IsWindowShown[index, (int)WindowKind.Tx] = m_IsWindowShown[index, (int)WindowKind.RxAscii] 
				= m_IsWindowShown[index, (int)WindowKind.RxBinary] = WindowStatus.NotDisplayed;
			}

			m_SlientMode = isSilentStart;

			m_ActiveConnectionIndex = -1;
			m_ConnectionCount = 0;

			m_WindowArrangeMode = WindowArrangeMode.Vertical;

			// レジストリからの読み込み
			RegistryKey rkey = Registry.CurrentUser.OpenSubKey(RegistryLocation);

			// An existing key means a previous run. Each setting is read in its own try block, so
			// a missing or mistyped value falls back to a default without skipping the settings
			// after it.
			if (rkey != null)
			{
				// 初回起動ではない
				m_FirstLaunch = false;

				try
				{
					// A DWORD greater than 0 selects Japanese and 0 selects English. An absent
					// value leaves the field unchanged (Japanese on a fresh start), and a
					// non-integer value throws on the cast and selects English.
					object obj = rkey.GetValue("Language");

					// 言語の読み込み
					if (obj != null) m_Language = ((int)obj > 0) ? Language.Japanese : Language.English;
				}
				catch
				{
					m_Language = Language.English;
				}

				try 
				{
					// ライセンスキーの読み込み
					object obj = rkey.GetValue(null);

					// The default value holds the Base64 text written by CheckPasswd. The loop
					// undoes the reverse-and-invert transform, and the result is checked with
					// writeReg false, so nothing is written back. Bad Base64 or a non-string value
					// lands in the catch and leaves the user unlicensed.
					if (obj != null)
					{
						byte[] revPasswd = System.Convert.FromBase64String((string)obj);
						byte[] passwd = new byte[revPasswd.Length];

						// 元に戻す
						for (int i = 0; i < revPasswd.Length; i++)
						{
							passwd[i] = (byte)~revPasswd[revPasswd.Length - i - 1];
						}

						CheckPasswd(passwd, false);
					}
				}
				catch
				{
					m_Licensed = false;
				}

				try 
				{
					// ポップアップ表示設定の読み込み
					object obj = rkey.GetValue("Popup");

					// Only a DWORD of exactly 1 turns popups on, and any other integer turns them
					// off; an absent or unreadable value defaults to on.
					if (obj != null) m_PopupInfo = ((int)obj == 1);
					else m_PopupInfo = true;
				}
				catch
				{
					m_PopupInfo = true;
				}

				try 
				{
					// エンコーディングの読み込み
					object obj = rkey.GetValue("Encoding");

					// Both current and next encoding come from the stored code page. GetEncoding
					// throws for a code page the platform does not support, which falls back to
					// UTF-8.
					if (obj != null) m_Encoding = m_NextEncoding = Encoding.GetEncoding((int)obj);
					else m_Encoding = m_NextEncoding = Encoding.UTF8;
				}
				catch
				{
					m_Encoding = m_NextEncoding = Encoding.UTF8;
				}

				try
				{
					// Auto Setupプロファイルの読み込み
					object obj = rkey.GetValue("AutoSetup");

					// A non-string value throws on the cast and clears the selection.
					if (obj != null) m_SelectedAutoSetupProfile = (string)obj;
					else m_SelectedAutoSetupProfile = null;
				}
				catch
				{
					m_SelectedAutoSetupProfile = null;
				}
			}
			else
			{
				// 初回起動
				m_FirstLaunch = true;
				// First launch creates the key and seeds it with three values. Language is set to
				// 0, which the next start reads as English to match the choice made here. A
				// one-byte Base64 default value is written, which the next start decodes and
				// passes to CheckPasswd. The UTF-8 code page is stored as Encoding.
				rkey = Registry.CurrentUser.CreateSubKey(RegistryLocation, RegistryKeyPermissionCheck.ReadWriteSubTree);
				rkey.SetValue("Language", (int)0, RegistryValueKind.DWord);

				rkey.SetValue(null, System.Convert.ToBase64String(new byte[]{0xD1}), RegistryValueKind.String);

				rkey.SetValue("Encoding", Encoding.UTF8.CodePage, RegistryValueKind.DWord);
				m_Language = Language.English;
				m_Licensed = false;
				m_Encoding = m_NextEncoding = Encoding.UTF8;
				m_PopupInfo = true;

				m_SelectedAutoSetupProfile = null;
			}

			// Both branches leave rkey open, from OpenSubKey or CreateSubKey, so it is closed
			// here.
			rkey.Close();

			m_EncodingChangeNotice = false;
			// Recomputed here because CheckPasswd runs only when a stored value exists and
			// decodes; on first launch or a read failure this still caps connections at 1.
			m_UserMaxConnection	= (m_Licensed ? MaxConnection : 1);
		}
	}
}
