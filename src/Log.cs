/*
 * Logs data in up to three files that share one base name: sent bytes go to a .txd file, and
 * received bytes go to an .asc file and a .bin file. The .bin file takes either the raw bytes or a
 * hex dump whose line breaks follow the Linefeed mode. ChangeState records which logs are on, and
 * ChangeStateInternal then does the work. When recording starts, it picks a base name that no
 * existing file uses, and it disposes the streams of logs that are switched off. Each stream opens
 * lazily on its first write, and every write is asynchronous. Folder, FileName and Linefeed are
 * locked while any log is on, and the dump's line state carries over from one call to the next.
 */
#region Using Directives
using System;
using System.Text;
using System.IO;
#endregion

namespace TunaTerm
{
	#region Log クラス
	public class Log : IDisposable
	{
		#region 変数の定義
        /// <summary>
        /// Indices into m_LogStream, m_LogEnabled and Extension, so all three arrays keep the same
        /// order.
        /// </summary>
        const int TXD = 0;
        const int ASC = 1;
        const int BIN = 2;

        /// <summary>
        /// Counts the bytes on the current dump line in Hex mode and carries over between
        /// MakeBinData calls. Changing Linefeed or calling SetProperties resets it to 0.
        /// </summary>
        int m_HexCounter;
        /// <summary>
        /// Set when the last dumped byte was 0x0D, so a CR at the end of one chunk still pairs with
        /// an LF at the start of the next.
        /// </summary>
        bool m_CrFlag;

        #region ログ情報
		private FileStream[] m_LogStream = new FileStream[3];
		private bool[] m_LogEnabled = new bool[3];

		readonly static public string[] Extension = new string[] {".txd", ".asc", ".bin"};

        private string m_Folder;
		private string m_FileName;

		private bool m_LogStarted;
		private BinaryLogLinefeed m_Linefeed;
		#endregion
		#endregion

		#region Public Method
		public void	Dispose()
		{
			for(int cnt=0; cnt<3; cnt++)
			{
				if (m_LogStream[cnt] != null)
				{
					m_LogStream[cnt].Dispose();
				}
			}
		}
		#endregion

		#region プロパティ
		/// <summary>
		///		Folderの読出し、書き込みを行います
		/// </summary>
		public string Folder {
			get {
				return m_Folder;
			}
			set {
				// Open streams are bound to the current name, so the name can only change while
				// nothing is recording.
				if (m_LogStarted == true) {
					throw new InvalidOperationException("[Accessor]Folder");
				}
				m_Folder = value;
				return;
			}
		}

		/// <summary>
		///		FileNameの読出し、書き込みを行います
		/// </summary>
		public string FileName {
			get {
				return m_FileName;
			}
			set {
				if (m_LogStarted == true) {
					throw new InvalidOperationException("[Accessor]FileName");
				}
				m_FileName = value;
				return;
			}
		}
        
		/// <summary>
		///		FullPathの読み出しを行います
		/// </summary>
		public string FullPath {
			get {
				// Base path without an extension: folder "logs" and file "run" give "logs\run".
				return m_Folder + "\\" + m_FileName;
			}
		}

		/// <summary>
		///		ログ記録中かを取得します
		/// </summary>
		public bool LogStarted {
			get {
				return m_LogStarted;
			}
		}

        /// <summary>
        ///		ログの記録状態がbool[TXD,ASC,BIN]の配列で読み出せます
        /// </summary>
        public bool[] LogEnabled
        {
            get
            {
                // Returns the internal array itself. A caller's change to it affects the next
                // writes, but it opens or disposes no stream until ChangeStateInternal runs.
                return m_LogEnabled;
            }
        }
		
		/// <summary>
		///		バイナリログの改行状態を取得、設定します
		/// </summary>
		public BinaryLogLinefeed Linefeed
		{
			get
			{
				return m_Linefeed;
			}
			set
			{
                if (m_LogStarted == true)
                {
					throw new InvalidOperationException("[Accessor]Linefeed");
				}
				m_Linefeed = value;
                // Starts the new mode at the beginning of a dump line.
                m_HexCounter = 0;
                m_CrFlag = false;
				return;
			}
		}
		#endregion


		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="folder">保存先のフォルダ(絶対パス)</param>
		/// <param name="file">ファイル名</param>
		public Log(string folder, string file)
		{
			m_Folder = folder;
			m_FileName = file;
			
			m_LogStarted = false;
			m_Linefeed = BinaryLogLinefeed.None;
            m_HexCounter = 0;
            m_CrFlag = false;

		}

        /// <summary>
        ///		プロパティを一括して設定します
        /// </summary>
        /// <param name="folder">保存先のフォルダ(絶対パス)</param>
        /// <param name="file">ファイル名</param>
        public void SetProperties(string folder, string file)
        {
            if (m_LogStarted == true)
            {
                throw new InvalidOperationException("SetProperties");
            }

            m_Folder = folder;
            m_FileName = file;
            m_HexCounter = 0;
            m_CrFlag = false;
        }

		/// <summary>
		///	ログの状態を一括して変更する
		/// </summary>
		/// <param name="txd">txdログの状態</param>
		/// <param name="asc">ascログの状態</param>
		/// <param name="bin">binログの状態</param>
		public void ChangeState(LogAction txd, LogAction asc, LogAction bin)
		{
			// ログの状態を記録する
			if (txd == LogAction.Open)
			{
				// LogAction values other than Open and Close leave that log's state unchanged.
				m_LogEnabled[TXD] = true;
			}
			else if (txd == LogAction.Close)
			{
				m_LogEnabled[TXD] = false;
            }
			if (asc == LogAction.Open)
			{
				m_LogEnabled[ASC] = true;
			}
			else if (asc == LogAction.Close)
			{
				m_LogEnabled[ASC] = false;
            }
			if (bin == LogAction.Open)
			{
				m_LogEnabled[BIN] = true;
			}
			else if (bin == LogAction.Close)
			{
				m_LogEnabled[BIN] = false;
			}

			// これまでにログの記録の状態が変更されているので，必要な処理を行う
			ChangeStateInternal();
		}

		/// <summary>
		///		ログの状態を一括して変更する
		/// </summary>
		/// <param name="txd">txdログの状態</param>
		/// <param name="asc">ascログの状態</param>
		/// <param name="bin">binログの状態</param>
		public void ChangeState(bool txd, bool asc, bool bin)
		{
			// ログの状態を記録する
			m_LogEnabled[TXD] = txd;
			// Unlike the LogAction overload, this one replaces all three flags.
			m_LogEnabled[ASC] = asc;
			m_LogEnabled[BIN] = bin;

			ChangeStateInternal();
		}

		/// <summary>
		///		全てのログを閉じる
		/// </summary>
		public void CloseAll()
		{
			// Clearing all three flags makes ChangeStateInternal dispose every stream and clear
			// m_LogStarted.
			ChangeState(LogAction.Close, LogAction.Close,LogAction.Close);
		}

        /// <summary>
        ///     ログの状態が変更された時の処理
        /// </summary>
        private void ChangeStateInternal()
        {
			// ログがまだ記録されていない場合はここでファイル名をログが重ならないように修正

			// フルパスを作成する
			string path = m_Folder + "\\" + m_FileName;

			// The name is chosen only when recording begins, so it stays fixed while any log is
			// open.
			if (m_LogStarted == false) {
				// まだ記録が開始されていないので 記録するファイルを決める
				if ((File.Exists(path + Extension[TXD]) == true) ||
					(File.Exists(path + Extension[ASC]) == true)	||
					(File.Exists(path + Extension[BIN]) == true)) {
					// 同名のログが既に存在する

					// 番号を増やしながら存在しないファイルを見つける
					for (int i=2; ; i++) {
						// If "run.asc" exists, this tries "run-2", then "run-3", and so on, until
						// none of the three extensions exists. The loop has no upper bound.
						path = m_Folder + "\\" + m_FileName + '-' + i;
						if ((File.Exists(path + Extension[TXD]) == false) &&
							(File.Exists(path + Extension[ASC]) == false) &&
							(File.Exists(path + Extension[BIN]) == false)) {
							// ログが存在しない場合はfileNameをこの場所に変更する
							m_FileName = Path.GetFileName(path);
							break;
						}
					}
				}
			}
			// これまでにログが記録されているかをチェックする
			int cnt=0;
			// Set first and cleared below if cnt shows all three logs are off. cnt counts the
			// disabled logs.
			m_LogStarted = true;
			for (int i=0; i<3; i++) {
				if (m_LogEnabled[i] == false) {
					if (m_LogStream[i] != null) {
						// streamを破棄する
						m_LogStream[i].Dispose();
						m_LogStream[i] = null;
					}
					cnt++;
				}
			}
			// For example, flags false, false, true give cnt 2, so recording continues with only
			// the .bin log.
			if (cnt == 3) {
				// ログが1つも記録されていない
				m_LogStarted = false;
			}
        }

        /// <summary>
        ///		テキストとして送信したデータを記録します
        /// </summary>
		/// <param name="data">データ本体の配列</param>
		/// <param name="offset">dataの書かれ始める位置</param>
		/// <param name="count">dataの記述される個数</param>
		public void WriteTxData(byte[] data, int offset, int count)
		{
			if (m_LogEnabled[TXD] == true) {
				// ログファイルがまだ作成されていなければ，ここで生成する
				if (m_LogStream[TXD] == null) {
					string path = m_Folder + "\\" + m_FileName + Extension[TXD];
					// The file is created lazily on the first write; the name search above keeps a
					// new recording's name free, and a log closed and enabled again while the others
					// go on recording appends to its own file. The stream is opened for asynchronous
					// I/O with an 8-byte buffer.
					m_LogStream[TXD] = new FileStream(path, FileMode.Append, FileAccess.Write, FileShare.Read, 8, true);
				}
				// The stream is passed as the state so the callback can end the write on the
				// matching stream.
				m_LogStream[TXD].BeginWrite(data, offset, count, new AsyncCallback(WriteDataCallback), m_LogStream[TXD]);
			}
		}

		private void WriteDataCallback(IAsyncResult ar)
		{
			FileStream	fst = (FileStream)ar.AsyncState;
			// EndWrite completes the asynchronous write and rethrows any I/O error it raised, or
			// the stream's closing meanwhile; on this pool thread the write is then dropped.
			try
			{
				fst.EndWrite(ar);
			}
			catch
			{
			}
		}

        /// <summary>
        ///		受信したデータを記録します
        /// </summary>
		/// <param name="data">データ本体</param>
		/// <param name="offset">dataの書かれ始める位置</param>
		/// <param name="count">dataの記述される個数</param>
		/// <param name="binConvert">ascとbinの変換を行う必要性があるか否か</param>
        public void WriteRxData(byte[] data, int offset, int count, bool binConvert)
        {
			// The .asc log always receives the raw bytes, whatever binConvert is.
			if (m_LogEnabled[ASC] == true) {
				if (m_LogStream[ASC] == null) {
					string path = m_Folder + "\\" + m_FileName + Extension[ASC];
					m_LogStream[ASC] = new FileStream(path, FileMode.Append, FileAccess.Write, FileShare.Read, 8, true);
				}
				m_LogStream[ASC].BeginWrite(data, offset, count, new AsyncCallback(WriteDataCallback), m_LogStream[ASC]);
			}
			if (m_LogEnabled[BIN] == true) {
				// バイナリログの場合はダンプ形式に変更してから記録する
				if (m_LogStream[BIN] == null) {
					string path = m_Folder + "\\" + m_FileName + Extension[BIN];
					m_LogStream[BIN] = new FileStream(path, FileMode.Append, FileAccess.Write, FileShare.Read, 8, true);
				}
				// When binConvert is false, the raw bytes go to .bin unchanged and the Linefeed
				// mode is ignored.
				if (binConvert == true) {
					// バイナリに変換する必要がある場合
                    byte[] tempData = Encoding.ASCII.GetBytes(MakeBinData(data, offset, count));
					// The dump holds only hex digits, spaces and CR/LF, so ASCII encodes it
					// exactly.
					m_LogStream[BIN].BeginWrite(tempData , 0, tempData.Length, new AsyncCallback(WriteDataCallback), m_LogStream[BIN]);
				} else {
					// 変換の必要はなし
					m_LogStream[BIN].BeginWrite(data, offset, count, new AsyncCallback(WriteDataCallback), m_LogStream[BIN]);
				}
			}
        }

        /// <summary>
        /// Writes each byte as two uppercase hex digits and a space, then adds CR/LF breaks as the
        /// Linefeed mode selects. For example, in None mode the bytes 0x41 and 0x0D give "41 0D ".
        /// A Linefeed value that none of the cases match returns an empty string.
        /// </summary>
        private string MakeBinData(byte[] data, int offset, int count)
        {
		    StringBuilder mydata = new StringBuilder();

            switch (m_Linefeed) {
                case BinaryLogLinefeed.None:
				    for (int i=offset; i< offset+count; i++) {
					    mydata.Append(data[i].ToString("X2")+" ");
				    }
                    break;
                case BinaryLogLinefeed.Hex:
				    for (int i=offset; i< offset+count; i++) {
					    mydata.Append(data[i].ToString("X2")+" ");
					    // The break follows every 16th byte, counted across calls. For example, a
					    // call with 10 bytes and then one with 10 more puts the break after the
					    // 6th byte of the second call.
					    if (++m_HexCounter >= 0x10) {
						    mydata.Append("\r\n");
						    m_HexCounter = 0;
					    }
				    }
                    break;
                case BinaryLogLinefeed.Cr:
				    for (int i=offset; i< offset+count; i++) {
					    // Each 0x0D ends its line at once. A following 0x0A gets its own line: 0D
					    // 0A gives "0D \r\n0A \r\n". Any other byte first adds an extra break, so
					    // 0D 41 gives "0D \r\n\r\n41 ".
					    if (data[i] == 0x0D) {
						    mydata.Append(data[i].ToString("X2")+" ");
						    m_CrFlag = true;
						    mydata.Append("\r\n");
					    } else if (m_CrFlag == true) {
						    if (data[i] == 0x0A) {
							    mydata.Append(data[i].ToString("X2") + " " +"\r\n");
						    } else {
							    // A second 0x0D never reaches this branch, because the first test
							    // catches it and ends its own line.
							    mydata.Append("\r\n"+data[i].ToString("X2")+" ");
						    }
						    m_CrFlag = false;
					    } else {
						    mydata.Append(data[i].ToString("X2")+" ");
					    }
				    }
                    break;
                case BinaryLogLinefeed.CrLf:
				    for (int i=offset; i< offset+count; i++) {
					    // The break comes only after a 0x0A that directly follows a 0x0D, even
					    // across calls. For example, 0D 0A 41 gives "0D 0A \r\n41 ", while 0A
					    // alone gives no break.
					    mydata.Append(data[i].ToString("X2")+" ");					
					    if (data[i] == 0x0D) {
						    m_CrFlag = true;
					    } else {
						    if ((data[i] == 0x0A) && (m_CrFlag == true)) {
							    mydata.Append("\r\n");
							    m_CrFlag = false;
						    } else {
							    // Any byte other than 0x0D clears the flag, so a CR followed by
							    // some other byte never counts as a pair.
							    m_CrFlag = false;
						    }
					    }
				    }
                    break;
            }
            return mydata.ToString();
        }

    }
	#endregion


}
