/*
 * Runs a five-page wizard dialog that picks a file, asks whether to send it whole or in chunks,
 * how to split it and when to send each chunk, then drives the transfer through the owning
 * MainForm. Button_Next_Click and Button_Back_Click skip the divide and timing pages when
 * whole-file sending is chosen. Reaching the last page copies the control values into fields, then
 * runs AnalyzeFile on a worker thread and waits for it to finish. Whole-file sends read from the
 * kept-open FileStream, and a timer polls the owner's sent counter to show progress. Chunked sends
 * go through the Transmit timer callback, one chunk per firing or click, and both timer callbacks
 * re-enter themselves on the UI thread with Invoke before touching controls.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel;
namespace TunaTerm {
	/// <summary>
	/// State lives in instance fields shared by the UI handlers, the analyzer thread and two
	/// thread-pool timers.
	/// </summary>
	public class FileTransfer : System.Windows.Forms.Form {
		// File to transfer
		internal static OpenFileDialog	OpenFileDialog_FileTransfer = new OpenFileDialog(); 

		/// <summary>
		/// One checkbox per connection slot, indexed like Global.Connection, so index i in every
		/// loop here names the same connection.
		/// </summary>
		private CheckBox[]					m_TransferTarget;
		private Thread[]				m_TransferThread;
		/// <summary>
		/// One-shot timer driving Transmit in chunked mode; it is rearmed with a due time after
		/// each chunk when interval sending is chosen.
		/// </summary>
		private System.Threading.Timer	m_TransmitTimer;
		/// <summary>
		/// Periodic timer driving ShowProgress in whole-file mode; it is stopped once the owner
		/// reports all bytes sent.
		/// </summary>
		private System.Threading.Timer	m_ProgressTimer;
		/// <summary>
		/// These defaults are overwritten from the controls when the last page is reached.
		/// </summary>
		private bool						m_TransferAtOnce = true;
		private string						m_FileToTransfer;
		private bool						m_DivideByNumOfBytes = true;
		private int							m_NumOfBytesForDividing = 10;
		private byte[]						m_SeparatorForDividing;
		private bool						m_SeparatorTransfer = true;
		private bool						m_TransmitOnlyByButton = true;
		private int							m_TransmitInterval = 5000;

		/// <summary>
		/// Opened by AnalyzeFile and kept open: whole-file sends read from its current position on
		/// each click, and FormClosing closes it.
		/// </summary>
		private FileStream					m_FileStream;
		/// <summary>
		/// Chunks in file order; the list box shows one item per chunk at the same index, which
		/// Transmit and RadioButton_AscBin_CheckedChanged rely on.
		/// </summary>
		private List<byte[]>				m_Chunks = new List<byte[]>();
		/// <summary>
		/// Written by the analyzer thread and polled by the UI thread; 100 marks a finished
		/// analysis, anything lower a failed open.
		/// </summary>
		private double						m_Percentage;
		/// <summary>
		/// Bytes one complete transfer sends: the file length (capped at 1024 when unlicensed) in
		/// whole-file mode, or the sum of chunk lengths otherwise, which leaves out dropped
		/// separators.
		/// </summary>
		private int							m_FileLengthToSend;
		/// <summary>
		/// The owner's sent counter for m_TargetIndex, taken just before a whole-file send;
		/// progress is the difference from it.
		/// </summary>
		private ulong						m_FirstCount;
		private int							m_TargetIndex = -1;
		/// <summary>
		/// Flips on every tick of Timer_NoticeFinished to alternate the finished label.
		/// </summary>
		private bool						m_TimerMode;
		/// <summary>
		/// Final count text, shown in turn with the finished message.
		/// </summary>
		private string						m_FinishedString;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.RadioButton RadioButton_TimingTime;
		private System.Windows.Forms.RadioButton RadioButton_TimingClick;
		private System.Windows.Forms.TabPage TabPage5;
		private System.Windows.Forms.Label Label_Page4Description1;
		private System.Windows.Forms.Label Label_Msec;
		private System.Windows.Forms.Label Label_Page3Description;
		private System.Windows.Forms.TabPage TabPage4;
		private System.Windows.Forms.Button Button_Back;
		private System.Windows.Forms.Button Button_Next;
		private System.Windows.Forms.Label Label_SubTitle;
		private System.Windows.Forms.Button Button_Exit;
		private System.Windows.Forms.Label Separator2;
		private System.Windows.Forms.Label Label_MainTitle;
		private System.Windows.Forms.Label Separator1;
		private System.Windows.Forms.PictureBox PictureBox_Icon;
		private System.Windows.Forms.PictureBox PictureBox1;
		private System.Windows.Forms.TabPage TabPage2;
		private System.Windows.Forms.GroupBox GroupBox_DivideOption;
		private System.Windows.Forms.CheckBox CheckBox_SepInclude;
		private System.Windows.Forms.Label Label_ByteNotice;
		private System.Windows.Forms.RadioButton RadioButton_Sep0D0A;
		private System.Windows.Forms.RadioButton RadioButton_Sep0A;
		private System.Windows.Forms.RadioButton RadioButton_Sep0D;
		private System.Windows.Forms.Label Label_FileName;
		private System.Windows.Forms.Label Label_Page1Warning;
		private System.Windows.Forms.RadioButton RadioButton_SeparatorDivide;
		private System.Windows.Forms.TabControl TabControl_Main;
		private System.Windows.Forms.TabPage TabPage1;
		private System.Windows.Forms.Button Button_SelectFile;
		private System.Windows.Forms.Label Label_Page1Description;
		private System.Windows.Forms.TabPage TabPage3;
		private System.Windows.Forms.RadioButton RadioButton_ByteDivide;
		private System.Windows.Forms.Label Label_Page2Description1;
		private System.Windows.Forms.Label Label_Page2Warning1;
		private System.Windows.Forms.RadioButton RadioButton_SendDivided;
		private System.Windows.Forms.RadioButton RadioButton_SendAtOnce;
		private System.Windows.Forms.Label Label_Page2Warning2;
		private System.Windows.Forms.RadioButton RadioButton_SepNull;
		private System.Windows.Forms.NumericUpDown NumericUpDown_ElapsedTime;
		private System.Windows.Forms.NumericUpDown NumericUpDown_DivByte;
		private System.Windows.Forms.ListBox ListBox_SelectChunk;
		private System.Windows.Forms.Button Button_Transmit;
		private System.Windows.Forms.CheckBox CheckBox_MoveCursor;
		private System.Windows.Forms.Label Label_Page4Description3;
		private System.Windows.Forms.RadioButton RadioButton_Bin;
		private System.Windows.Forms.RadioButton RadioButton_Asc;
		private System.Windows.Forms.Label Label_TransferStatus;
		private System.Windows.Forms.ProgressBar ProgressBar_TransferStatus;
		private System.Windows.Forms.Label Label_Page5FileName;
		private System.Windows.Forms.CheckBox CheckBox_SuspendContinue;
		private System.Windows.Forms.Timer Timer_NoticeFinished;
		private System.Windows.Forms.Label Label_Page2Description2;
		private System.Windows.Forms.Label Label_TransmitTarget;
		private System.Windows.Forms.CheckBox CheckBox_Connection1;
		private System.Windows.Forms.CheckBox CheckBox_Connection2;
		private System.Windows.Forms.CheckBox CheckBox_Connection3;
		private System.Windows.Forms.CheckBox CheckBox_Connection10;
		private System.Windows.Forms.CheckBox CheckBox_Connection9;
		private System.Windows.Forms.CheckBox CheckBox_Connection8;
		private System.Windows.Forms.CheckBox CheckBox_Connection7;
		private System.Windows.Forms.CheckBox CheckBox_Connection6;
		private System.Windows.Forms.CheckBox CheckBox_Connection5;
		private System.Windows.Forms.CheckBox CheckBox_Connection4;
		private System.Windows.Forms.Button Button_Clear;

		/// <summary>
		/// Maps the ten designer checkboxes to slots 0 to 9 and hooks them all to one handler; the
		/// loops here index Global.MaxConnection slots, so every slot up to that count needs a box.
		/// </summary>
		public FileTransfer() {
			InitializeComponent();

			m_TransferTarget = new CheckBox[ Global.MaxConnection ];
			m_TransferTarget[0] = CheckBox_Connection1;
			m_TransferTarget[1] = CheckBox_Connection2;
			m_TransferTarget[2] = CheckBox_Connection3;
			m_TransferTarget[3] = CheckBox_Connection4;
			m_TransferTarget[4] = CheckBox_Connection5;
			m_TransferTarget[5] = CheckBox_Connection6;
			m_TransferTarget[6] = CheckBox_Connection7;
			m_TransferTarget[7] = CheckBox_Connection8;
			m_TransferTarget[8] = CheckBox_Connection9;
			m_TransferTarget[9] = CheckBox_Connection10;
			for (int i=0;i<Global.MaxConnection;i++) {
				m_TransferTarget[i].CheckedChanged += new EventHandler(CheckBox_Connections_CheckedChanged);
			}

			m_TransferThread = new Thread[ Global.MaxConnection ];
		}
		
		/// <summary>
		/// Static so the shared dialog can be set up before a form instance exists; each
		/// Global.SelectText pair gives the Japanese text first and the English second, and Load
		/// calls this again.
		/// </summary>
		public static void InitOpenFileDialog() {
			OpenFileDialog_FileTransfer.Title = Global.SelectText( "送信ファイルの指定", "File to transfer" );
			OpenFileDialog_FileTransfer.Filter = Global.SelectText( "データファイル (*.dat)|*.dat|すべてのファイル|*.*", "Data Files (*.dat)|*.dat|All Files|*.*" );
		}

		/// <summary>
		/// Localizes every label, then sets the page-one warning from the active connection's type
		/// and decides which connections may be targets.
		/// </summary>
		private void FileTransfer_Load(object sender, System.EventArgs e) {
			this.Text = Global.SelectText( "ファイル送信設定 - TunaTerm", "File Transfer Settings - TunaTerm" );
			Label_MainTitle.Text = Global.SelectText( "ファイルの指定", "File Designation" );
			Label_SubTitle.Text = Global.SelectText( "送信するファイルを指定してください。", "Designate the file to transfer." );
			Label_TransmitTarget.Text = Global.SelectText( "送信対象接続：", "Transfer target conn. ID: " );
			Button_Next.Text = Global.SelectText( "次へ進む (&N)＞", "Go &Next >" );
			Button_Back.Text = Global.SelectText( "＜前へ戻る (&B)", "< Go &Back" );
			Button_Exit.Text = Global.SelectText( "終了 (&X)", "E&xit" );
			Label_FileName.Text = Global.SelectText( "ファイルが選択されていません", "No File Selected" );
			Button_SelectFile.Text = Global.SelectText( "参照 (&R)...", "B&rowse..." );
			Button_Clear.Text = Global.SelectText( "クリア (&C)", "&Clear" );
			Label_Page1Description.Text = Global.SelectText( "送信するファイルを指定します。\nドラッグ＆ドロップすることもできます。", "Designate the file to transfer.\nDrag and drop is also available." );

 			if (Global.Connection[Global.ActiveConnectionIndex] is UdpConnection) {
 				Label_Page1Warning.Text = Global.SelectText( "注意：UDPで大きなサイズのファイルを送信すると、データグラムの破棄が行われることがあります。", "Warning: Sending a large-sized file in UDP connection may result in the discard of some datagrams." );
			} else if (Global.Connection[Global.ActiveConnectionIndex] is ServerConnection) {
				Label_Page1Warning.Text = Global.SelectText( "注意：送信対象クライアントを事前に選択しておく必要があります。", "Warning: You need to select clients to which the file will be transferred beforehand." );
			} else {
				Label_Page1Warning.Text = "";
			}
			InitOpenFileDialog();

			Label_Page2Description1.Text = Global.SelectText( "送信方法を指定します。", "How do you transfer the file?" );
			RadioButton_SendAtOnce.Text = Global.SelectText( "一気に送信する (&A)", "Whole file &at once" );
			RadioButton_SendDivided.Text = Global.SelectText( "分割送信する (&D)", "Every block &divided" );
			Label_Page2Warning1.Text = Global.SelectText( "制限ユーザー：", "For restricted users:" );
			Label_Page2Warning2.Text = Global.SelectText( "分割送信は利用できません。\n送信ファイルサイズが1kB以下に制限されます。（最初の1kBのみ送信できます）", "Second option is not available.\nFile size is limited to less than 1kB. (Only first 1kB will be transmitted)" );

			Label_Page3Description.Text = Global.SelectText( "分割方法を指定します。\nバイト数またはセパレータ検出で分割できます。", "How do you divide the file?\nTwo options available: byte number and separator detection." );
			RadioButton_ByteDivide.Text = Global.SelectText( "バイト数で分割 (&Y)", "Number of b&ytes" );
			RadioButton_SeparatorDivide.Text = Global.SelectText( "セパレータ検出で分割 (&S)", "&Separator detection" );
			GroupBox_DivideOption.Text = Global.SelectText( "分割バイト数", "Number of bytes to divide" );
			CheckBox_SepInclude.Text = Global.SelectText( "セパレータ自身も送信データに含める (&I)", "Also transmit the separator &itself" );

			Label_Page4Description1.Text = Global.SelectText( "送信タイミングにタイマーを利用するかどうかを指定します。", "Do you use timer to determine the timing to transmit a data block?" );
			RadioButton_TimingClick.Text = Global.SelectText( "タイマーを利用せず、送信ボタンクリック時のみに送信 (&C)", "No, transmit a data block only when I &click the \"Transmit\" button." );
			RadioButton_TimingTime.Text = Global.SelectText( "次に指定する時間間隔ごとに送信 (&I)", "Yes, transmit a data block periodically, with the following &interval." );

			Label_Page2Description2.Text = Global.SelectText( "送信内容は送信ウィンドウに表示されませんが、ログをとる設定にしてあれば記録されます。", "Transmitted data will be logged if configured, though the data are not displayed on TX window." );

			Label_Page4Description3.Text = Global.SelectText( "以上で設定は終了です。次のページで送信を開始します。\n次のページに進むと設定の変更はできなくなります。", "All required configuration complete.\nTransfer process will start in the next page.\nOnce you proceed to the next page, you cannot change the configuration." );
			Button_Transmit.Text = Global.SelectText( "送信 (&T)", "&Transmit" );
 			CheckBox_SuspendContinue.Text = Global.SelectText( "送信中断 (&S)", "&Suspend TX" );
 			CheckBox_MoveCursor.Text = Global.SelectText( "送信と同時にカーソルを次に移動 (&M)", "&Move cursor to the next on transmission" );

			// Chunked sending needs a license; without one only whole-file sending is selectable,
			// and AnalyzeFile caps that at 1024 bytes.
			RadioButton_SendDivided.Enabled = Global.Licensed;

			// A slot is offered only when it has a connection and its input source is File; the
			// active connection starts checked when it qualifies.
			for (int i=0;i<Global.MaxConnection;i++) {
				m_TransferTarget[i].Enabled = true;
				m_TransferTarget[i].Checked = false;

				if ((Global.ConnectionTypeList[i]==ConnectionType.Void)||(Global.ConnInputSrc[i]!=InputSource.File)) {
					m_TransferTarget[i].Enabled = false;
				} else if (Global.ActiveConnectionIndex==i) {
					m_TransferTarget[i].Checked = true;
				} 
			}
		}

		/// <summary>
		/// These read-only properties expose the settings captured on the last page; before that
		/// they return the field defaults.
		/// </summary>
		public string FileToTransfer {
			get { return m_FileToTransfer; }
		}
		public bool TransferAtOnce {
			get { return m_TransferAtOnce; }
		}
		public bool DivideByNumOfBytes {
			get { return m_DivideByNumOfBytes; }
		}
		public int NumOfBytesForDividing {
			get { return m_NumOfBytesForDividing; }
		}
		public byte[] SeparatorForDividing {
			get { return m_SeparatorForDividing; }
		}
		public bool SeparatorTransfer {
			get { return m_SeparatorTransfer; }
		}
		public bool TransmitOnlyByButton {
			get { return m_TransmitOnlyByButton; }
		}
		public int TransmitInterval {
			get { return m_TransmitInterval; }
		}

		/// <summary>
		/// A cancelled dialog keeps the previous choice; any other result takes the file name and
		/// enables Next.
		/// </summary>
		private void Button_SelectFile_Click(object sender, System.EventArgs e) {
			if (OpenFileDialog_FileTransfer.ShowDialog(this)!=DialogResult.Cancel) {
				m_FileToTransfer = Label_FileName.Text = OpenFileDialog_FileTransfer.FileName;
				Button_Next.Enabled = true;
				Button_Next.Focus();
			}
		}

		/// <summary>
		/// Accepts exactly one dropped path; more than one shows an error and keeps the previous
		/// choice.
		/// </summary>
		private void TabPage1_DragDrop(object sender, System.Windows.Forms.DragEventArgs e) {
			string[] Files = (string[])e.Data.GetData(DataFormats.FileDrop, false);
			if (Files.Length>1) {
				MainForm.ShowMessageBox( Global.SelectText( "複数の送信ファイルを指定することはできません。\n一つだけ選択してドロップしてください。", "Select only one file." ), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand );
			} else {
				m_FileToTransfer = Label_FileName.Text = Files[0];
				Button_Next.Enabled = true;
				Button_Next.Focus();
			}
		}

		/// <summary>
		/// Only file drops get an effect, so other drag data never reaches TabPage1_DragDrop.
		/// </summary>
		private void TabPage1_DragEnter(object sender, System.Windows.Forms.DragEventArgs e) {
			if (e.Data.GetDataPresent( DataFormats.FileDrop )) {
				e.Effect = DragDropEffects.All;
			} else {
				e.Effect = DragDropEffects.None;
			}
		}

		/// <summary>
		/// Pages are 0 file, 1 method, 2 divide, 3 timing and 4 send; the index change also fires
		/// TabControl_Main_SelectedIndexChanged to retitle the header.
		/// </summary>
		private void Button_Next_Click(object sender, System.EventArgs e) {
			// Transfer at one go>EndPage, Transfer Divided>Divide
			if ((TabControl_Main.SelectedIndex==1)&&(RadioButton_SendAtOnce.Checked)) {
				TabControl_Main.SelectedIndex = 4;
			} else {
				TabControl_Main.SelectedIndex += 1;
			}

			// To next page, perform operation
			if (TabControl_Main.SelectedIndex==4) {
				// The last page is one-way: navigation is disabled, and Transmit stays off until
				// analysis succeeds.
				Button_Next.Enabled = false;
				Button_Back.Enabled = false;
				Button_Transmit.Enabled = CheckBox_SuspendContinue.Enabled = false;
				Label_TransferStatus.Text = "";

 				// Retrieve operation data
				m_TransferAtOnce = RadioButton_SendAtOnce.Checked;
 				// The designer starts with the 0x0D radio checked, so one of the separator
 				// branches below always assigns m_SeparatorForDividing.
 				m_DivideByNumOfBytes = RadioButton_ByteDivide.Checked;
 				m_NumOfBytesForDividing = (int)NumericUpDown_DivByte.Value;
 				if (RadioButton_Sep0D.Checked) {
					m_SeparatorForDividing = new byte[]{0x0D};
 				} else if (RadioButton_Sep0A.Checked) {
					m_SeparatorForDividing = new byte[]{0x0A};
				} else if (RadioButton_Sep0D0A.Checked) {
					m_SeparatorForDividing = new byte[]{0x0D, 0x0A};
				} else if (RadioButton_SepNull.Checked) {
					m_SeparatorForDividing = new byte[]{0x00};
				}
 				m_SeparatorTransfer = CheckBox_SepInclude.Checked;
				m_TransmitOnlyByButton = RadioButton_TimingClick.Checked;
 				m_TransmitInterval = (int)NumericUpDown_ElapsedTime.Value;

				ListBox_SelectChunk.Items.Add( Global.SelectText( "ファイルを解析しています。しばらくお待ちください。", "Now analyzing the file. Wait awhile..." ) );
 				Label_TransferStatus.Text = Global.SelectText( "解析中...", "Now Analyzing..." );

 				// Analysis runs on its own thread while this handler polls m_Percentage every 5
 				// ms, so the handler goes on only after AnalyzeFile has finished.
 				Thread Analyzer = new Thread( new ThreadStart( AnalyzeFile ) );
 				Analyzer.Start();
				while (Analyzer.IsAlive) {
					ProgressBar_TransferStatus.Value = (int)m_Percentage;
					Thread.Sleep( 5 );
				}

 				// Below 100 means AnalyzeFile failed to open the file, and an empty file divides
 				// into no chunks at all. The dialog then stays on the last page with Next, Back and
 				// Transmit disabled.
 				if (m_Percentage<100 || (!m_TransferAtOnce && m_Chunks.Count==0)) {
					return;
				}

				if (m_TransferAtOnce) {
					ListBox_SelectChunk.Items.Clear();
					Label_TransferStatus.Text = string.Format( "0/{0} (0.0%)", m_FileLengthToSend );
				} else {
					Thread.Sleep( 100 );
					ListBox_SelectChunk.Items.Clear();
 					ListBox_SelectChunk.Enabled = true;
					RadioButton_Asc.Enabled = RadioButton_Bin.Enabled = true;
					CheckBox_MoveCursor.Enabled = RadioButton_TimingClick.Checked;

					// The loop stops before the last chunk and leaves i at Count-1, so the final
					// entry gets the (LAST) prefix; the check above guarantees at least one chunk.
					int i;
 					for (i=0;i<(m_Chunks.Count-1);i++) {
						ListBox_SelectChunk.Items.Add( Global.CurrentEncoding.GetString( m_Chunks[i] ) );
					}
					ListBox_SelectChunk.Items.Add( "(LAST) " + Global.CurrentEncoding.GetString( m_Chunks[i] ) );
					ListBox_SelectChunk.SelectedIndex = 0;
					
					Label_TransferStatus.Text = string.Format( "0/{0} (0.0%)", m_FileLengthToSend );
 				}

				ProgressBar_TransferStatus.BackColor = Color.Yellow;
				ProgressBar_TransferStatus.Value = 0;
				ProgressBar_TransferStatus.ForeColor = Color.Red;

				Button_Transmit.Enabled = true;
				// Enter now triggers Transmit instead of Next.
				AcceptButton = Button_Transmit;
				Button_Transmit.Focus();
 				ProgressBar_TransferStatus.Value = 0;

				// A due time of -1 creates both timers stopped; Button_Transmit_Click and the
				// suspend handler start them with Change.
				m_TransmitTimer = new System.Threading.Timer( new TimerCallback( Transmit ), null, -1, -1 );
 				m_ProgressTimer = new System.Threading.Timer( new TimerCallback( ShowProgress ), null, -1, -1 );
			} else {
				// Earlier pages keep both navigation buttons live and make Next the Enter target.
				Button_Next.Enabled = true;
				Button_Back.Enabled = true;
				AcceptButton = Button_Next;
				Button_Next.Focus();
			}
		}


		//--------------------------------------------------------------------

		// Analyze file
		private void AnalyzeFile() {
			// Resetting to 0 first means a failed open leaves the value below 100, which
			// Button_Next_Click reads as failure; the error box is shown from this worker thread.
			m_Percentage = 0;
			try {
				m_FileStream = new FileStream( m_FileToTransfer, FileMode.Open, FileAccess.Read, FileShare.Read );
			} catch {
				MainForm.ShowMessageBox( Global.SelectText( "ファイルの読み込み中に不明なエラーが発生しました。", "Unknown error detected when reading the designated file." ), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand );
				return;
			}

			// Whole-file mode builds no chunks; it only fixes the byte count, limited to the first
			// 1024 bytes when unlicensed.
			if (m_TransferAtOnce) {
				m_FileLengthToSend = (int)m_FileStream.Length;
				if ((!Global.Licensed)&&(m_FileLengthToSend>1024)) {
					m_FileLengthToSend = 1024;
				}
 				m_Percentage = 100.0;
				return;
			}

			if (m_DivideByNumOfBytes) {
				m_FileLengthToSend = (int)m_FileStream.Length;
				// Fixed-size split: each step reads min(size, bytes left), so a 25-byte file with
				// size 10 gives chunks of 10, 10 and 5; the NumericUpDown minimum of 1 keeps the
				// step positive.
				for (int CurrentPosition=0;CurrentPosition<m_FileStream.Length;CurrentPosition+=m_NumOfBytesForDividing) {
 					int LengthToRead = Math.Min( m_NumOfBytesForDividing, (int)m_FileStream.Length-CurrentPosition );
					byte[] Chunk = new byte[ LengthToRead ];
					m_FileStream.Read( Chunk, 0, LengthToRead );
					m_Chunks.Add( Chunk );
 					// This reflects the start of the chunk just read, so the last pass of the
 					// 25-byte example stores 80; the final assignment sets 100.
 					m_Percentage = 100.0 * CurrentPosition / m_FileStream.Length;
				}
			} else {
				// Separator split: StartPosition marks where the current chunk begins, and the
				// scan reads one byte at a time looking for the separator's first byte.
				int StartPosition = 0; 
				while (m_FileStream.Position<m_FileStream.Length) {
 					m_Percentage = 100.0 * m_FileStream.Position / m_FileStream.Length;
 					// Scanning stops once fewer bytes remain than the separator length, as no
 					// whole separator fits in that tail; it goes into the final chunk.
 					if (m_FileStream.Position+m_SeparatorForDividing.Length>m_FileStream.Length) {
						break;
					}
					if (m_FileStream.ReadByte()!=m_SeparatorForDividing[0]) {
						continue;
					}

					// This is the position just after the first matched byte; a failed match
					// rewinds here so the next byte is scanned again, which finds 0x0D 0x0D 0x0A
					// as one separator starting at its second byte.
					int NextStartPosition = (int)m_FileStream.Position;
					bool SeparatorFound = true;
					for (int i=1;i<m_SeparatorForDividing.Length;i++) {
						if (m_FileStream.ReadByte()!=m_SeparatorForDividing[i]) {
							SeparatorFound = false;
							m_FileStream.Position = NextStartPosition;
							break;
						}
					}
					if (SeparatorFound) {
						// The chunk length before the separator is
						// NextStartPosition-StartPosition-1, plus the separator when it is kept.
						// For 41 42 0D 0A 43 with separator 0D 0A, the match starts at 2,
						// NextStartPosition is 3, and the length is 3-0-1 = 2, or 4 with the
						// separator.
						int LengthToSend = NextStartPosition-StartPosition-1;
						if (m_SeparatorTransfer) {
							LengthToSend += m_SeparatorForDividing.Length;
						}
 						// A zero length occurs when a separator opens the chunk and separators are
 						// dropped, so consecutive separators produce no empty chunks.
 						if (LengthToSend>0) {
							byte[] Chunk = new byte[ LengthToSend ];
							m_FileStream.Position = StartPosition;
							m_FileStream.Read( Chunk, 0, LengthToSend );
							m_Chunks.Add( Chunk );
							m_FileLengthToSend += LengthToSend;
 						}
						// Skips past the separator: 3+2-1 = 4 in the example, which is both the
						// next scan position and the next chunk's start.
						m_FileStream.Position = StartPosition = NextStartPosition+m_SeparatorForDividing.Length-1;
					}
				}
				// Whatever follows the last separator, including a tail shorter than the
				// separator, becomes the final chunk; in the example that is the single byte 43.
				// An empty file yields no chunks.
				if (StartPosition<m_FileStream.Length) {
					byte[] Chunk = new byte[ m_FileStream.Length-StartPosition ];
					m_FileStream.Position = StartPosition;
					m_FileStream.Read( Chunk, 0, Chunk.Length );
					m_Chunks.Add( Chunk );
					m_FileLengthToSend += (int)(m_FileStream.Length-StartPosition);
				}
			}

 			m_Percentage = 100;
		}
		
		/// <summary>
		/// Reverses Button_Next_Click's page skip; Back is disabled on page 0, and Next is
		/// re-enabled because every earlier page already had Next enabled to be passed.
		/// </summary>
		private void Button_Back_Click(object sender, System.EventArgs e) {
			if ((TabControl_Main.SelectedIndex==4)&&(RadioButton_SendAtOnce.Checked)) {
				TabControl_Main.SelectedIndex = 1;
			} else {
				TabControl_Main.SelectedIndex -= 1;
			}
			
			if (TabControl_Main.SelectedIndex==0) {
				Button_Back.Enabled = false;
			} else {
				Button_Back.Enabled = true;
			}
			
			AcceptButton = Button_Next;
			Button_Next.Enabled = true;
		}

		/// <summary>
		/// Retitles the header for whichever page is now showing; page 0 redraws the file label
		/// from m_FileToTransfer.
		/// </summary>
		private void TabControl_Main_SelectedIndexChanged(object sender, System.EventArgs e) {
			switch (TabControl_Main.SelectedIndex) {
				case 0:	// Files
 					Label_MainTitle.Text = Global.SelectText( "ファイルの指定", "File Designation" );
					Label_SubTitle.Text = Global.SelectText( "送信するファイルを指定してください。", "Designate the file to transfer." );
					if ((m_FileToTransfer==null)||(m_FileToTransfer=="")) {
 						Label_FileName.Text = Global.SelectText( "ファイルが選択されていません", "No File Selected" );
					} else {
						Label_FileName.Text = m_FileToTransfer;
					}
					break;

				case 1:	// Transfer Method
					Label_MainTitle.Text = Global.SelectText( "ファイルの送信方法の指定", "How To Transfer File" );
					Label_SubTitle.Text = Global.SelectText( "ファイルの送信方法を選択してください。", "Select the option about how to transfer the file." );
					break;

				case 2:	// Divide Method
					Label_MainTitle.Text = Global.SelectText( "ファイルの分割方法の指定", "How To Divide File" );
					Label_SubTitle.Text = Global.SelectText( "ファイルの分割方法を選択してください。", "Select the option about how to divide the file." );
					break;

				case 3:	// Send Timing
					Label_MainTitle.Text = Global.SelectText( "送信タイミングの指定", "Data Transmission Timing Designation" );
					Label_SubTitle.Text = Global.SelectText( "送信タイミングを選択してください。", "Select the option about data transmission timing." );
					break;

				case 4:	// Send
					Label_MainTitle.Text = Global.SelectText( "ファイル送信実行", "File Transfer Execution" );
					Label_SubTitle.Text = "";
					// Only the file's name, not its folder, is shown on the send page.
					Label_Page5FileName.Text = string.Format( Global.SelectText( "送信ファイル名：{0}", "File to transfer: {0}" ), Path.GetFileName( m_FileToTransfer ) );
					break;
			}
		}

		/// <summary>
		/// Wired only to the click-mode radio; the two radios change together, so this one handler
		/// sees every change and enables the interval box for timed sending.
		/// </summary>
		private void RadioButton_TimingChanged(object sender, System.EventArgs e) {
			NumericUpDown_ElapsedTime.Enabled = RadioButton_TimingTime.Checked;
		}

		/// <summary>
		/// Wired only to the byte-count radio, which changes whenever the separator radio does; it
		/// swaps the group box between the byte count and the separator choices.
		/// </summary>
		private void RadioButton_HowToDivide_Changed(object sender, System.EventArgs e) {
			if (RadioButton_SeparatorDivide.Checked) {
				RadioButton_Sep0D.Visible = RadioButton_Sep0A.Visible = RadioButton_Sep0D0A.Visible = RadioButton_SepNull.Visible = CheckBox_SepInclude.Visible = true;
				NumericUpDown_DivByte.Visible = Label_ByteNotice.Visible = false;
 				GroupBox_DivideOption.Text = Global.SelectText( "セパレータ", "Separator" );
			} else {
				RadioButton_Sep0D.Visible = RadioButton_Sep0A.Visible = RadioButton_Sep0D0A.Visible = RadioButton_SepNull.Visible = CheckBox_SepInclude.Visible = false;
				NumericUpDown_DivByte.Visible = Label_ByteNotice.Visible = true;
				GroupBox_DivideOption.Text = Global.SelectText( "分割バイト数", "Number of bytes to divide" );
			}
		}

		/// <summary>
		/// Rewrites each list item in place, either decoded with Global.CurrentEncoding or as hex;
		/// the radios stay disabled until chunks exist, so m_Chunks holds at least one chunk
		/// whenever this runs.
		/// </summary>
		private void RadioButton_AscBin_CheckedChanged(object sender, System.EventArgs e) {
			if (RadioButton_Asc.Checked) {
				for (int i=0;i<(m_Chunks.Count-1);i++) {
					ListBox_SelectChunk.Items[i] = Global.CurrentEncoding.GetString( m_Chunks[i] );
				}
				ListBox_SelectChunk.Items[m_Chunks.Count-1] = "(LAST) " + Global.CurrentEncoding.GetString( m_Chunks[m_Chunks.Count-1] );
			} else {
				for (int i=0;i<(m_Chunks.Count-1);i++) {
					ListBox_SelectChunk.Items[i] = GetBinCode( m_Chunks[i] );
				}
				ListBox_SelectChunk.Items[m_Chunks.Count-1] = "(LAST) " + GetBinCode( m_Chunks[m_Chunks.Count-1] );
			}
		}

		/// <summary>
		/// Formats bytes as two-digit uppercase hex separated by spaces and trims the trailing
		/// space: {0x0D, 0x0A} gives "0D 0A", and an empty array gives an empty string.
		/// </summary>
		private string GetBinCode(byte[] data) {
			StringBuilder Result = new StringBuilder();
			for (int i=0;i<data.Length;i++) {
				Result.AppendFormat( "{0:X2} ", data[i] );
			}
			if (data.Length>0) {
				Result.Length -= 1;
			}
 			return Result.ToString();
		}

		// Click Transmit
		private void Button_Transmit_Click(object sender, System.EventArgs e) {
			// Whole-file send reads m_FileLengthToSend bytes from the stream's current position,
			// which ShowProgress rewinds to 0 after each completed send, and passes that buffer to
			// every checked connection.
			if (m_TransferAtOnce) {
				Button_Transmit.Enabled = false;
				Button_Exit.Enabled = false;
				Timer_NoticeFinished.Enabled = false;
				byte[] ToSend = new byte[ m_FileLengthToSend ];
				m_FileStream.Read( ToSend, 0, ToSend.Length );
				// Each click takes its baseline afresh, so a repeated send is tracked from its own
				// start.
				m_TargetIndex = -1;
				for (int i=0;i<Global.MaxConnection;i++) {
					if (m_TransferTarget[i].Checked) {
						// Only the first checked connection is tracked for progress; the others
						// get the data without being monitored.
						if (m_TargetIndex<0) {
							m_TargetIndex = i;
							m_FirstCount = ((MainForm)Owner).GetSentCount( i );
						}
						((MainForm)Owner).ExecFileTransfer( i, Path.GetFileName( m_FileToTransfer ), ToSend, FileTransferStatus.All );
					}
				}
				// Polling starts after 50 ms and repeats every 100 ms until ShowProgress stops it;
				// Transmit and Exit stay disabled meanwhile.
				m_ProgressTimer.Change( 50, 100 );
			} else {
				// Chunked send fires the one-shot Transmit timer at once; suspend becomes
				// available while Exit is locked.
				CheckBox_SuspendContinue.Enabled = true;
				Button_Exit.Enabled = false;
				m_TransmitTimer.Change( 0, -1 );
			}
		}

		/// <summary>
		/// Runs as a pool-thread timer callback, so it first re-invokes itself on the UI thread. It
		/// then counts bytes sent since m_FirstCount: with a baseline of 1000, a counter of 1512
		/// and 1024 bytes to send, it shows 512/1024 (50.0%).
		/// </summary>
		private void ShowProgress(object state) {
			if (InvokeRequired) {
				Invoke( new ShowProgressDelegate( _state => ShowProgress( _state ) ), new object[] { state } );
				return;
			}

 			ulong Count = ((MainForm)Owner).GetSentCount( m_TargetIndex )-m_FirstCount;
			if (Count<(ulong)m_FileLengthToSend) {
				double Percentage = Math.Min( 100.0, (double)Count/m_FileLengthToSend*100.0 );
 				Label_TransferStatus.Text = string.Format( "{0}/{1} ({2:F1}%)", Count, m_FileLengthToSend, Percentage );
				ProgressBar_TransferStatus.Value = (int)Percentage;
				Refresh();
			} else {
				// Once the count reaches the total, the timer stops and the stream rewinds to 0,
				// so another Transmit click sends the file again from its start.
				m_ProgressTimer.Change( -1, -1 );
				m_FileStream.Position = 0;
				m_FinishedString = string.Format( "{0}/{0} (100.0%)", m_FileLengthToSend );
 				Label_TransferStatus.Text = Global.SelectText( "送信終了しました", "Transfer finished" );
				Timer_NoticeFinished.Enabled = true;
				Button_Transmit.Enabled = true;
				Button_Exit.Enabled = true;
			}
		}

		/// <summary>
		/// Sends the selected chunk to every checked connection, tagged Last, First or Others; Last
		/// is tested first, so a single-chunk list sends Last.
		/// </summary>
		private void Transmit(object state) {
			if (InvokeRequired) {
				Invoke( new TransmitDelegate( _state => Transmit( _state ) ), new object[] { state } );
				return;
			}

			FileTransferStatus TransferStatus;
			if (ListBox_SelectChunk.SelectedIndex==ListBox_SelectChunk.Items.Count-1) {
				TransferStatus = FileTransferStatus.Last;
			} else if (ListBox_SelectChunk.SelectedIndex==0) {
				TransferStatus = FileTransferStatus.First;
			} else {
				TransferStatus = FileTransferStatus.Others;
			}

			for (int i=0;i<Global.MaxConnection;i++) {
				if (m_TransferTarget[i].Checked) {
					((MainForm)Owner).ExecFileTransfer( i, Path.GetFileName( m_FileToTransfer ), m_Chunks[ListBox_SelectChunk.SelectedIndex], TransferStatus );
				}
			}


			// Progress counts every chunk up to and including the selected one: with chunks of 10,
			// 10 and 5, selecting the second gives 20/25 (80.0%).
			int SentLength = 0;
			for (int i=0;i<=ListBox_SelectChunk.SelectedIndex;i++) {
				SentLength += m_Chunks[i].Length;
			}
			double Percentage = Math.Min( 100.0, (double)SentLength/m_FileLengthToSend*100.0 );
 			m_FinishedString = Label_TransferStatus.Text = string.Format( "{0}/{1} ({2:F1}%)", SentLength, m_FileLengthToSend, Percentage );

			ProgressBar_TransferStatus.Value = (int)Percentage;

			// Sending the last chunk ends the transfer and starts the finished-label blink;
			// sending any other chunk stops the blink.
			if (ListBox_SelectChunk.SelectedIndex==(m_Chunks.Count-1)) {
 				Label_TransferStatus.Text = Global.SelectText( "送信終了しました", "Transfer finished" );
				Timer_NoticeFinished.Enabled = true;
				CheckBox_SuspendContinue.Enabled = false;
				Button_Exit.Enabled = true;
			} else {
				Timer_NoticeFinished.Enabled = false;
			}

			// Auto-advance selects the next chunk and, in timed mode, rearms the one-shot timer
			// for the interval. In timed mode the MoveCursor box is disabled but starts checked,
			// so the chain runs until the last chunk or a suspend.
			if ((CheckBox_MoveCursor.Checked)&&(ListBox_SelectChunk.SelectedIndex+1<m_Chunks.Count)) {
				ListBox_SelectChunk.SelectedIndex++;
				if (!m_TransmitOnlyByButton) {
					m_TransmitTimer.Change( m_TransmitInterval, -1 );
				}
			}
		}

		/// <summary>
		/// Suspend sends a Pause status with no data to each checked connection and stops the
		/// timer. Resume fires the timer at once, which sends the currently selected chunk; with
		/// auto-advance on, that is the one after the last chunk sent.
		/// </summary>
		private void CheckBox_SuspendContinue_CheckedChanged(object sender, System.EventArgs e) {
			if (CheckBox_SuspendContinue.Checked) {
				CheckBox_SuspendContinue.Text = Global.SelectText( "送信再開 (&S)", "Re&sume TX" );
				Button_Transmit.Enabled = false;
				Button_Exit.Enabled = true;

				for (int i=0;i<Global.MaxConnection;i++) {
					if (m_TransferTarget[i].Checked) {
						((MainForm)Owner).ExecFileTransfer( i, Path.GetFileName( m_FileToTransfer ), null, FileTransferStatus.Pause );
					}
				}
				m_TransmitTimer.Change( -1, -1 );
			} else {
				CheckBox_SuspendContinue.Text = Global.SelectText( "送信中断 (&S)", "&Suspend TX" );
				Button_Transmit.Enabled = true;
				Button_Exit.Enabled = false;
 				m_TransmitTimer.Change( 0, -1 );
			}
		}

		// Alternate the label between "Transfer finished" and the final count
		private void Timer_NoticeFinished_Tick(object sender, System.EventArgs e) {
			// The designer interval is 1500 ms, so each text stays up for 1.5 s.
			if (m_TimerMode) {
 				Label_TransferStatus.Text = Global.SelectText( "送信終了しました", "Transfer finished" );
			} else {
				Label_TransferStatus.Text = m_FinishedString;
			}
			m_TimerMode = !m_TimerMode;
		}

		/// <summary>
		/// Keeps at least one target checked: any checked box ends the scan; otherwise the box just
		/// unchecked is found and checked again, which re-enters this handler and returns at once.
		/// </summary>
		private void CheckBox_Connections_CheckedChanged(object sender, System.EventArgs e) {
			int TargetIndex = -1;
			for (int i=0;i<Global.MaxConnection;i++) {
				if (m_TransferTarget[i].Checked) {
					return;
				} else if (sender==m_TransferTarget[i]) {
					TargetIndex = i;
				}
			}

			MainForm.ShowMessageBox( Global.SelectText( "最低一つの接続にチェックを入れる必要があります。", "At least one connection must be checked." ), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand );
			m_TransferTarget[TargetIndex].Checked = true;
		}

		/// <summary>
		/// The stream is null when AnalyzeFile never opened the file.
		/// </summary>
		private void FileTransfer_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
			if (m_FileStream!=null) {
				m_FileStream.Close();
			}
		}

		/// <summary>
		/// Forgets the choice and disables Next, so page 0 cannot be left without a file.
		/// </summary>
		private void Button_Clear_Click(object sender, System.EventArgs e) {
			Label_FileName.Text = Global.SelectText( "ファイルが選択されていません", "No File Selected" );
			m_FileToTransfer = null;
			Button_Next.Enabled = false;
		}


		//--------------------------------------------------------------------

		protected override void Dispose( bool disposing ) {
			// The component container holds Timer_NoticeFinished, so disposing it also releases
			// that timer.
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Designer layout builds the five tab pages and wires events. The logic depends on these
		/// values: an interval range of 10 to 3600000 ms with a default of 5000, a chunk size
		/// minimum of 1 with a default of 10, a blink interval of 1500 ms, Exit returning
		/// DialogResult.OK, and TabPage1 accepting drops.
		/// </summary>
		private void InitializeComponent()
		{
 			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileTransfer));
 			this.RadioButton_TimingTime = new System.Windows.Forms.RadioButton();
 			this.RadioButton_TimingClick = new System.Windows.Forms.RadioButton();
 			this.TabPage5 = new System.Windows.Forms.TabPage();
 			this.CheckBox_Connection1 = new System.Windows.Forms.CheckBox();
 			this.CheckBox_Connection2 = new System.Windows.Forms.CheckBox();
 			this.CheckBox_Connection3 = new System.Windows.Forms.CheckBox();
 			this.CheckBox_Connection10 = new System.Windows.Forms.CheckBox();
 			this.CheckBox_Connection9 = new System.Windows.Forms.CheckBox();
 			this.CheckBox_Connection8 = new System.Windows.Forms.CheckBox();
 			this.CheckBox_Connection7 = new System.Windows.Forms.CheckBox();
 			this.CheckBox_Connection6 = new System.Windows.Forms.CheckBox();
 			this.CheckBox_Connection5 = new System.Windows.Forms.CheckBox();
 			this.CheckBox_Connection4 = new System.Windows.Forms.CheckBox();
 			this.Label_TransmitTarget = new System.Windows.Forms.Label();
 			this.CheckBox_SuspendContinue = new System.Windows.Forms.CheckBox();
 			this.Label_Page5FileName = new System.Windows.Forms.Label();
 			this.Label_TransferStatus = new System.Windows.Forms.Label();
 			this.RadioButton_Bin = new System.Windows.Forms.RadioButton();
 			this.RadioButton_Asc = new System.Windows.Forms.RadioButton();
 			this.CheckBox_MoveCursor = new System.Windows.Forms.CheckBox();
 			this.ListBox_SelectChunk = new System.Windows.Forms.ListBox();
 			this.Button_Transmit = new System.Windows.Forms.Button();
 			this.ProgressBar_TransferStatus = new System.Windows.Forms.ProgressBar();
 			this.Label_Page4Description1 = new System.Windows.Forms.Label();
 			this.Label_Msec = new System.Windows.Forms.Label();
 			this.Label_Page3Description = new System.Windows.Forms.Label();
 			this.TabPage4 = new System.Windows.Forms.TabPage();
 			this.Label_Page4Description3 = new System.Windows.Forms.Label();
 			this.NumericUpDown_ElapsedTime = new System.Windows.Forms.NumericUpDown();
 			this.Button_Back = new System.Windows.Forms.Button();
 			this.Button_Next = new System.Windows.Forms.Button();
 			this.Label_SubTitle = new System.Windows.Forms.Label();
 			this.Button_Exit = new System.Windows.Forms.Button();
 			this.Separator2 = new System.Windows.Forms.Label();
 			this.Label_MainTitle = new System.Windows.Forms.Label();
 			this.Separator1 = new System.Windows.Forms.Label();
 			this.TabPage2 = new System.Windows.Forms.TabPage();
 			this.Label_Page2Description2 = new System.Windows.Forms.Label();
 			this.Label_Page2Warning2 = new System.Windows.Forms.Label();
 			this.Label_Page2Description1 = new System.Windows.Forms.Label();
 			this.Label_Page2Warning1 = new System.Windows.Forms.Label();
 			this.RadioButton_SendDivided = new System.Windows.Forms.RadioButton();
 			this.RadioButton_SendAtOnce = new System.Windows.Forms.RadioButton();
 			this.GroupBox_DivideOption = new System.Windows.Forms.GroupBox();
 			this.NumericUpDown_DivByte = new System.Windows.Forms.NumericUpDown();
 			this.RadioButton_SepNull = new System.Windows.Forms.RadioButton();
 			this.CheckBox_SepInclude = new System.Windows.Forms.CheckBox();
 			this.Label_ByteNotice = new System.Windows.Forms.Label();
 			this.RadioButton_Sep0D0A = new System.Windows.Forms.RadioButton();
 			this.RadioButton_Sep0A = new System.Windows.Forms.RadioButton();
 			this.RadioButton_Sep0D = new System.Windows.Forms.RadioButton();
 			this.Label_FileName = new System.Windows.Forms.Label();
 			this.Label_Page1Warning = new System.Windows.Forms.Label();
 			this.RadioButton_SeparatorDivide = new System.Windows.Forms.RadioButton();
 			this.TabControl_Main = new System.Windows.Forms.TabControl();
 			this.TabPage1 = new System.Windows.Forms.TabPage();
 			this.Button_Clear = new System.Windows.Forms.Button();
 			this.Button_SelectFile = new System.Windows.Forms.Button();
 			this.Label_Page1Description = new System.Windows.Forms.Label();
 			this.TabPage3 = new System.Windows.Forms.TabPage();
 			this.RadioButton_ByteDivide = new System.Windows.Forms.RadioButton();
 			this.Timer_NoticeFinished = new System.Windows.Forms.Timer(this.components);
 			this.PictureBox_Icon = new System.Windows.Forms.PictureBox();
 			this.PictureBox1 = new System.Windows.Forms.PictureBox();
 			this.TabPage5.SuspendLayout();
 			this.TabPage4.SuspendLayout();
 			((System.ComponentModel.ISupportInitialize)(this.NumericUpDown_ElapsedTime)).BeginInit();
 			this.TabPage2.SuspendLayout();
 			this.GroupBox_DivideOption.SuspendLayout();
 			((System.ComponentModel.ISupportInitialize)(this.NumericUpDown_DivByte)).BeginInit();
 			this.TabControl_Main.SuspendLayout();
 			this.TabPage1.SuspendLayout();
 			this.TabPage3.SuspendLayout();
 			((System.ComponentModel.ISupportInitialize)(this.PictureBox_Icon)).BeginInit();
 			((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).BeginInit();
 			this.SuspendLayout();
 			// 
 			// RadioButton_TimingTime
 			// 
 			this.RadioButton_TimingTime.AutoSize = true;
 			this.RadioButton_TimingTime.Location = new System.Drawing.Point(18, 60);
 			this.RadioButton_TimingTime.Name = "RadioButton_TimingTime";
 			this.RadioButton_TimingTime.Size = new System.Drawing.Size(162, 16);
 			this.RadioButton_TimingTime.TabIndex = 2;
 			this.RadioButton_TimingTime.Text = "前回送信からの経過時間(&S)";
 			// 
 			// RadioButton_TimingClick
 			// 
 			this.RadioButton_TimingClick.AutoSize = true;
 			this.RadioButton_TimingClick.Checked = true;
 			this.RadioButton_TimingClick.Location = new System.Drawing.Point(18, 37);
 			this.RadioButton_TimingClick.Name = "RadioButton_TimingClick";
 			this.RadioButton_TimingClick.Size = new System.Drawing.Size(140, 16);
 			this.RadioButton_TimingClick.TabIndex = 1;
 			this.RadioButton_TimingClick.TabStop = true;
 			this.RadioButton_TimingClick.Text = "次を送信ボタンクリック(&T)";
 			this.RadioButton_TimingClick.CheckedChanged += new System.EventHandler(this.RadioButton_TimingChanged);
 			// 
 			// TabPage5
 			// 
 			this.TabPage5.Controls.Add(this.CheckBox_Connection1);
 			this.TabPage5.Controls.Add(this.CheckBox_Connection2);
 			this.TabPage5.Controls.Add(this.CheckBox_Connection3);
 			this.TabPage5.Controls.Add(this.CheckBox_Connection10);
 			this.TabPage5.Controls.Add(this.CheckBox_Connection9);
 			this.TabPage5.Controls.Add(this.CheckBox_Connection8);
 			this.TabPage5.Controls.Add(this.CheckBox_Connection7);
 			this.TabPage5.Controls.Add(this.CheckBox_Connection6);
 			this.TabPage5.Controls.Add(this.CheckBox_Connection5);
 			this.TabPage5.Controls.Add(this.CheckBox_Connection4);
 			this.TabPage5.Controls.Add(this.Label_TransmitTarget);
 			this.TabPage5.Controls.Add(this.CheckBox_SuspendContinue);
 			this.TabPage5.Controls.Add(this.Label_Page5FileName);
 			this.TabPage5.Controls.Add(this.Label_TransferStatus);
 			this.TabPage5.Controls.Add(this.RadioButton_Bin);
 			this.TabPage5.Controls.Add(this.RadioButton_Asc);
 			this.TabPage5.Controls.Add(this.CheckBox_MoveCursor);
 			this.TabPage5.Controls.Add(this.ListBox_SelectChunk);
 			this.TabPage5.Controls.Add(this.Button_Transmit);
 			this.TabPage5.Controls.Add(this.ProgressBar_TransferStatus);
 			this.TabPage5.Location = new System.Drawing.Point(4, 24);
 			this.TabPage5.Name = "TabPage5";
 			this.TabPage5.Size = new System.Drawing.Size(408, 188);
 			this.TabPage5.TabIndex = 4;
 			this.TabPage5.Text = "TabPage5";
 			// 
 			// CheckBox_Connection1
 			// 
 			this.CheckBox_Connection1.AutoSize = true;
 			this.CheckBox_Connection1.Location = new System.Drawing.Point(157, 29);
 			this.CheckBox_Connection1.Name = "CheckBox_Connection1";
 			this.CheckBox_Connection1.Size = new System.Drawing.Size(30, 16);
 			this.CheckBox_Connection1.TabIndex = 2;
 			this.CheckBox_Connection1.Text = "&1";
 			this.CheckBox_Connection1.UseVisualStyleBackColor = true;
 			// 
 			// CheckBox_Connection2
 			// 
 			this.CheckBox_Connection2.AutoSize = true;
 			this.CheckBox_Connection2.Location = new System.Drawing.Point(193, 29);
 			this.CheckBox_Connection2.Name = "CheckBox_Connection2";
 			this.CheckBox_Connection2.Size = new System.Drawing.Size(30, 16);
 			this.CheckBox_Connection2.TabIndex = 3;
 			this.CheckBox_Connection2.Text = "&2";
 			this.CheckBox_Connection2.UseVisualStyleBackColor = true;
 			// 
 			// CheckBox_Connection3
 			// 
 			this.CheckBox_Connection3.AutoSize = true;
 			this.CheckBox_Connection3.Location = new System.Drawing.Point(229, 29);
 			this.CheckBox_Connection3.Name = "CheckBox_Connection3";
 			this.CheckBox_Connection3.Size = new System.Drawing.Size(30, 16);
 			this.CheckBox_Connection3.TabIndex = 4;
 			this.CheckBox_Connection3.Text = "&3";
 			this.CheckBox_Connection3.UseVisualStyleBackColor = true;
 			// 
 			// CheckBox_Connection10
 			// 
 			this.CheckBox_Connection10.AutoSize = true;
 			this.CheckBox_Connection10.Location = new System.Drawing.Point(229, 44);
 			this.CheckBox_Connection10.Name = "CheckBox_Connection10";
 			this.CheckBox_Connection10.Size = new System.Drawing.Size(36, 16);
 			this.CheckBox_Connection10.TabIndex = 11;
 			this.CheckBox_Connection10.Text = "1&0";
 			this.CheckBox_Connection10.UseVisualStyleBackColor = true;
 			// 
 			// CheckBox_Connection9
 			// 
 			this.CheckBox_Connection9.AutoSize = true;
 			this.CheckBox_Connection9.Location = new System.Drawing.Point(193, 44);
 			this.CheckBox_Connection9.Name = "CheckBox_Connection9";
 			this.CheckBox_Connection9.Size = new System.Drawing.Size(30, 16);
 			this.CheckBox_Connection9.TabIndex = 10;
 			this.CheckBox_Connection9.Text = "&9";
 			this.CheckBox_Connection9.UseVisualStyleBackColor = true;
 			// 
 			// CheckBox_Connection8
 			// 
 			this.CheckBox_Connection8.AutoSize = true;
 			this.CheckBox_Connection8.Location = new System.Drawing.Point(157, 44);
 			this.CheckBox_Connection8.Name = "CheckBox_Connection8";
 			this.CheckBox_Connection8.Size = new System.Drawing.Size(30, 16);
 			this.CheckBox_Connection8.TabIndex = 9;
 			this.CheckBox_Connection8.Text = "&8";
 			this.CheckBox_Connection8.UseVisualStyleBackColor = true;
 			// 
 			// CheckBox_Connection7
 			// 
 			this.CheckBox_Connection7.AutoSize = true;
 			this.CheckBox_Connection7.Location = new System.Drawing.Point(121, 44);
 			this.CheckBox_Connection7.Name = "CheckBox_Connection7";
 			this.CheckBox_Connection7.Size = new System.Drawing.Size(30, 16);
 			this.CheckBox_Connection7.TabIndex = 8;
 			this.CheckBox_Connection7.Text = "&7";
 			this.CheckBox_Connection7.UseVisualStyleBackColor = true;
 			// 
 			// CheckBox_Connection6
 			// 
 			this.CheckBox_Connection6.AutoSize = true;
 			this.CheckBox_Connection6.Location = new System.Drawing.Point(85, 44);
 			this.CheckBox_Connection6.Name = "CheckBox_Connection6";
 			this.CheckBox_Connection6.Size = new System.Drawing.Size(30, 16);
 			this.CheckBox_Connection6.TabIndex = 7;
 			this.CheckBox_Connection6.Text = "&6";
 			this.CheckBox_Connection6.UseVisualStyleBackColor = true;
 			// 
 			// CheckBox_Connection5
 			// 
 			this.CheckBox_Connection5.AutoSize = true;
 			this.CheckBox_Connection5.Location = new System.Drawing.Point(49, 44);
 			this.CheckBox_Connection5.Name = "CheckBox_Connection5";
 			this.CheckBox_Connection5.Size = new System.Drawing.Size(30, 16);
 			this.CheckBox_Connection5.TabIndex = 6;
 			this.CheckBox_Connection5.Text = "&5";
 			this.CheckBox_Connection5.UseVisualStyleBackColor = true;
 			// 
 			// CheckBox_Connection4
 			// 
 			this.CheckBox_Connection4.AutoSize = true;
 			this.CheckBox_Connection4.Location = new System.Drawing.Point(13, 44);
 			this.CheckBox_Connection4.Name = "CheckBox_Connection4";
 			this.CheckBox_Connection4.Size = new System.Drawing.Size(30, 16);
 			this.CheckBox_Connection4.TabIndex = 5;
 			this.CheckBox_Connection4.Text = "&4";
 			this.CheckBox_Connection4.UseVisualStyleBackColor = true;
 			// 
 			// Label_TransmitTarget
 			// 
 			this.Label_TransmitTarget.AutoSize = true;
 			this.Label_TransmitTarget.Location = new System.Drawing.Point(11, 30);
 			this.Label_TransmitTarget.Name = "Label_TransmitTarget";
 			this.Label_TransmitTarget.Size = new System.Drawing.Size(133, 12);
 			this.Label_TransmitTarget.TabIndex = 1;
 			this.Label_TransmitTarget.Text = "Transfer target conn. ID: ";
 			// 
 			// CheckBox_SuspendContinue
 			// 
 			this.CheckBox_SuspendContinue.Appearance = System.Windows.Forms.Appearance.Button;
 			this.CheckBox_SuspendContinue.Location = new System.Drawing.Point(288, 35);
 			this.CheckBox_SuspendContinue.Name = "CheckBox_SuspendContinue";
 			this.CheckBox_SuspendContinue.Size = new System.Drawing.Size(107, 25);
 			this.CheckBox_SuspendContinue.TabIndex = 13;
 			this.CheckBox_SuspendContinue.Text = "送信中断 (&S)";
 			this.CheckBox_SuspendContinue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
 			this.CheckBox_SuspendContinue.UseVisualStyleBackColor = true;
 			this.CheckBox_SuspendContinue.CheckedChanged += new System.EventHandler(this.CheckBox_SuspendContinue_CheckedChanged);
 			// 
 			// Label_Page5FileName
 			// 
 			this.Label_Page5FileName.Location = new System.Drawing.Point(11, 12);
 			this.Label_Page5FileName.Name = "Label_Page5FileName";
 			this.Label_Page5FileName.Size = new System.Drawing.Size(271, 14);
 			this.Label_Page5FileName.TabIndex = 0;
 			this.Label_Page5FileName.Text = "送信ファイル： hoge.txt";
 			// 
 			// Label_TransferStatus
 			// 
 			this.Label_TransferStatus.Location = new System.Drawing.Point(11, 163);
 			this.Label_TransferStatus.Name = "Label_TransferStatus";
 			this.Label_TransferStatus.Size = new System.Drawing.Size(149, 16);
 			this.Label_TransferStatus.TabIndex = 18;
 			this.Label_TransferStatus.Text = "1023/1024 (99%)";
 			this.Label_TransferStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
 			// 
 			// RadioButton_Bin
 			// 
 			this.RadioButton_Bin.AutoSize = true;
 			this.RadioButton_Bin.Enabled = false;
 			this.RadioButton_Bin.Location = new System.Drawing.Point(81, 66);
 			this.RadioButton_Bin.Name = "RadioButton_Bin";
 			this.RadioButton_Bin.Size = new System.Drawing.Size(65, 16);
 			this.RadioButton_Bin.TabIndex = 15;
 			this.RadioButton_Bin.Text = "B&INARY";
 			this.RadioButton_Bin.UseVisualStyleBackColor = true;
 			// 
 			// RadioButton_Asc
 			// 
 			this.RadioButton_Asc.AutoSize = true;
 			this.RadioButton_Asc.Checked = true;
 			this.RadioButton_Asc.Enabled = false;
 			this.RadioButton_Asc.Location = new System.Drawing.Point(13, 66);
 			this.RadioButton_Asc.Name = "RadioButton_Asc";
 			this.RadioButton_Asc.Size = new System.Drawing.Size(52, 16);
 			this.RadioButton_Asc.TabIndex = 14;
 			this.RadioButton_Asc.TabStop = true;
 			this.RadioButton_Asc.Text = "&ASCII";
 			this.RadioButton_Asc.UseVisualStyleBackColor = true;
 			this.RadioButton_Asc.CheckedChanged += new System.EventHandler(this.RadioButton_AscBin_CheckedChanged);
 			// 
 			// CheckBox_MoveCursor
 			// 
 			this.CheckBox_MoveCursor.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
 			this.CheckBox_MoveCursor.Checked = true;
 			this.CheckBox_MoveCursor.CheckState = System.Windows.Forms.CheckState.Checked;
 			this.CheckBox_MoveCursor.Enabled = false;
 			this.CheckBox_MoveCursor.Location = new System.Drawing.Point(152, 66);
 			this.CheckBox_MoveCursor.Name = "CheckBox_MoveCursor";
 			this.CheckBox_MoveCursor.Size = new System.Drawing.Size(243, 16);
 			this.CheckBox_MoveCursor.TabIndex = 16;
 			this.CheckBox_MoveCursor.Text = "送信と同時にカーソルを移動 (&M)";
 			this.CheckBox_MoveCursor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
 			this.CheckBox_MoveCursor.UseVisualStyleBackColor = true;
 			// 
 			// ListBox_SelectChunk
 			// 
 			this.ListBox_SelectChunk.Enabled = false;
 			this.ListBox_SelectChunk.FormattingEnabled = true;
 			this.ListBox_SelectChunk.ItemHeight = 12;
 			this.ListBox_SelectChunk.Location = new System.Drawing.Point(13, 84);
 			this.ListBox_SelectChunk.Name = "ListBox_SelectChunk";
 			this.ListBox_SelectChunk.ScrollAlwaysVisible = true;
 			this.ListBox_SelectChunk.Size = new System.Drawing.Size(382, 76);
 			this.ListBox_SelectChunk.TabIndex = 17;
 			// 
 			// Button_Transmit
 			// 
 			this.Button_Transmit.Enabled = false;
 			this.Button_Transmit.Location = new System.Drawing.Point(288, 10);
 			this.Button_Transmit.Name = "Button_Transmit";
 			this.Button_Transmit.Size = new System.Drawing.Size(107, 25);
 			this.Button_Transmit.TabIndex = 12;
 			this.Button_Transmit.Text = "送信 (&T)";
 			this.Button_Transmit.UseVisualStyleBackColor = true;
 			this.Button_Transmit.Click += new System.EventHandler(this.Button_Transmit_Click);
 			// 
 			// ProgressBar_TransferStatus
 			// 
 			this.ProgressBar_TransferStatus.ForeColor = System.Drawing.Color.Yellow;
 			this.ProgressBar_TransferStatus.Location = new System.Drawing.Point(166, 163);
 			this.ProgressBar_TransferStatus.Name = "ProgressBar_TransferStatus";
 			this.ProgressBar_TransferStatus.Size = new System.Drawing.Size(229, 16);
 			this.ProgressBar_TransferStatus.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
 			this.ProgressBar_TransferStatus.TabIndex = 19;
 			// 
 			// Label_Page4Description1
 			// 
 			this.Label_Page4Description1.AutoSize = true;
 			this.Label_Page4Description1.Location = new System.Drawing.Point(11, 11);
 			this.Label_Page4Description1.Name = "Label_Page4Description1";
 			this.Label_Page4Description1.Size = new System.Drawing.Size(273, 12);
 			this.Label_Page4Description1.TabIndex = 0;
 			this.Label_Page4Description1.Text = "送信タイミングにタイマーを利用するかどうかを指定します。";
 			// 
 			// Label_Msec
 			// 
 			this.Label_Msec.AutoSize = true;
 			this.Label_Msec.Location = new System.Drawing.Point(109, 85);
 			this.Label_Msec.Name = "Label_Msec";
 			this.Label_Msec.Size = new System.Drawing.Size(32, 12);
 			this.Label_Msec.TabIndex = 4;
 			this.Label_Msec.Text = "msec";
 			// 
 			// Label_Page3Description
 			// 
 			this.Label_Page3Description.Location = new System.Drawing.Point(11, 11);
 			this.Label_Page3Description.Name = "Label_Page3Description";
 			this.Label_Page3Description.Size = new System.Drawing.Size(380, 32);
 			this.Label_Page3Description.TabIndex = 0;
 			this.Label_Page3Description.Text = "分割方法を指定します。";
 			// 
 			// TabPage4
 			// 
 			this.TabPage4.Controls.Add(this.Label_Page4Description3);
 			this.TabPage4.Controls.Add(this.NumericUpDown_ElapsedTime);
 			this.TabPage4.Controls.Add(this.Label_Msec);
 			this.TabPage4.Controls.Add(this.RadioButton_TimingTime);
 			this.TabPage4.Controls.Add(this.RadioButton_TimingClick);
 			this.TabPage4.Controls.Add(this.Label_Page4Description1);
 			this.TabPage4.Location = new System.Drawing.Point(4, 24);
 			this.TabPage4.Name = "TabPage4";
 			this.TabPage4.Size = new System.Drawing.Size(408, 188);
 			this.TabPage4.TabIndex = 3;
 			this.TabPage4.Text = "TabPage4";
 			// 
 			// Label_Page4Description3
 			// 
 			this.Label_Page4Description3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
 			this.Label_Page4Description3.Location = new System.Drawing.Point(13, 152);
 			this.Label_Page4Description3.Name = "Label_Page4Description3";
 			this.Label_Page4Description3.Size = new System.Drawing.Size(380, 24);
 			this.Label_Page4Description3.TabIndex = 5;
 			this.Label_Page4Description3.Text = "以上で設定は終了です。次のページで送信を開始します。\r\n次のページに進むと設定の変更はできません。";
 			this.Label_Page4Description3.TextAlign = System.Drawing.ContentAlignment.TopRight;
 			// 
 			// NumericUpDown_ElapsedTime
 			// 
 			this.NumericUpDown_ElapsedTime.Enabled = false;
 			this.NumericUpDown_ElapsedTime.Location = new System.Drawing.Point(36, 81);
 			this.NumericUpDown_ElapsedTime.Maximum = new decimal(new int[] {
 			3600000,
 			0,
 			0,
 			0});
 			this.NumericUpDown_ElapsedTime.Minimum = new decimal(new int[] {
 			10,
 			0,
 			0,
 			0});
 			this.NumericUpDown_ElapsedTime.Name = "NumericUpDown_ElapsedTime";
 			this.NumericUpDown_ElapsedTime.Size = new System.Drawing.Size(72, 19);
 			this.NumericUpDown_ElapsedTime.TabIndex = 3;
 			this.NumericUpDown_ElapsedTime.Value = new decimal(new int[] {
 			5000,
 			0,
 			0,
 			0});
 			// 
 			// Button_Back
 			// 
 			this.Button_Back.Enabled = false;
 			this.Button_Back.Location = new System.Drawing.Point(100, 241);
 			this.Button_Back.Name = "Button_Back";
 			this.Button_Back.Size = new System.Drawing.Size(100, 28);
 			this.Button_Back.TabIndex = 5;
 			this.Button_Back.Text = "＜ 前へ戻る(&B)";
 			this.Button_Back.Click += new System.EventHandler(this.Button_Back_Click);
 			// 
 			// Button_Next
 			// 
 			this.Button_Next.Enabled = false;
 			this.Button_Next.Location = new System.Drawing.Point(200, 241);
 			this.Button_Next.Name = "Button_Next";
 			this.Button_Next.Size = new System.Drawing.Size(100, 28);
 			this.Button_Next.TabIndex = 6;
 			this.Button_Next.Text = "次へ進む(&N) ＞";
 			this.Button_Next.Click += new System.EventHandler(this.Button_Next_Click);
 			// 
 			// Label_SubTitle
 			// 
 			this.Label_SubTitle.BackColor = System.Drawing.Color.White;
 			this.Label_SubTitle.Location = new System.Drawing.Point(7, 27);
 			this.Label_SubTitle.Name = "Label_SubTitle";
 			this.Label_SubTitle.Size = new System.Drawing.Size(352, 16);
 			this.Label_SubTitle.TabIndex = 1;
 			this.Label_SubTitle.Text = "送信するファイルを指定してください。";
 			// 
 			// Button_Exit
 			// 
 			this.Button_Exit.DialogResult = System.Windows.Forms.DialogResult.OK;
 			this.Button_Exit.Location = new System.Drawing.Point(306, 241);
 			this.Button_Exit.Name = "Button_Exit";
 			this.Button_Exit.Size = new System.Drawing.Size(100, 28);
 			this.Button_Exit.TabIndex = 7;
 			this.Button_Exit.Text = "終了(&O)";
 			// 
 			// Separator2
 			// 
 			this.Separator2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
 			this.Separator2.Location = new System.Drawing.Point(-12, 236);
 			this.Separator2.Name = "Separator2";
 			this.Separator2.Size = new System.Drawing.Size(436, 2);
 			this.Separator2.TabIndex = 4;
 			// 
 			// Label_MainTitle
 			// 
 			this.Label_MainTitle.BackColor = System.Drawing.Color.White;
 			this.Label_MainTitle.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
 			this.Label_MainTitle.Location = new System.Drawing.Point(7, 7);
 			this.Label_MainTitle.Name = "Label_MainTitle";
 			this.Label_MainTitle.Size = new System.Drawing.Size(348, 16);
 			this.Label_MainTitle.TabIndex = 0;
 			this.Label_MainTitle.Text = "送信ファイルの指定";
 			// 
 			// Separator1
 			// 
 			this.Separator1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
 			this.Separator1.Location = new System.Drawing.Point(-12, 44);
 			this.Separator1.Name = "Separator1";
 			this.Separator1.Size = new System.Drawing.Size(436, 2);
 			this.Separator1.TabIndex = 3;
 			// 
 			// TabPage2
 			// 
 			this.TabPage2.Controls.Add(this.Label_Page2Description2);
 			this.TabPage2.Controls.Add(this.Label_Page2Warning2);
 			this.TabPage2.Controls.Add(this.Label_Page2Description1);
 			this.TabPage2.Controls.Add(this.Label_Page2Warning1);
 			this.TabPage2.Controls.Add(this.RadioButton_SendDivided);
 			this.TabPage2.Controls.Add(this.RadioButton_SendAtOnce);
 			this.TabPage2.Location = new System.Drawing.Point(4, 24);
 			this.TabPage2.Name = "TabPage2";
 			this.TabPage2.Size = new System.Drawing.Size(408, 188);
 			this.TabPage2.TabIndex = 1;
 			this.TabPage2.Text = "TabPage2";
 			// 
 			// Label_Page2Description2
 			// 
 			this.Label_Page2Description2.Location = new System.Drawing.Point(13, 83);
 			this.Label_Page2Description2.Name = "Label_Page2Description2";
 			this.Label_Page2Description2.Size = new System.Drawing.Size(380, 27);
 			this.Label_Page2Description2.TabIndex = 3;
 			this.Label_Page2Description2.Text = "送信内容を送信ウィンドウに表示しなくても，ログをとる設定にしてあれば記録されます。";
 			// 
 			// Label_Page2Warning2
 			// 
 			this.Label_Page2Warning2.Location = new System.Drawing.Point(11, 131);
 			this.Label_Page2Warning2.Name = "Label_Page2Warning2";
 			this.Label_Page2Warning2.Size = new System.Drawing.Size(387, 46);
 			this.Label_Page2Warning2.TabIndex = 5;
 			this.Label_Page2Warning2.Text = "※分割送信はライセンスユーザのみ指定できます。";
 			// 
 			// Label_Page2Description1
 			// 
 			this.Label_Page2Description1.AutoSize = true;
 			this.Label_Page2Description1.Location = new System.Drawing.Point(11, 11);
 			this.Label_Page2Description1.Name = "Label_Page2Description1";
 			this.Label_Page2Description1.Size = new System.Drawing.Size(122, 12);
 			this.Label_Page2Description1.TabIndex = 0;
 			this.Label_Page2Description1.Text = "送信方法を指定します。";
 			// 
 			// Label_Page2Warning1
 			// 
 			this.Label_Page2Warning1.AutoSize = true;
 			this.Label_Page2Warning1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
 			this.Label_Page2Warning1.ForeColor = System.Drawing.Color.Red;
 			this.Label_Page2Warning1.Location = new System.Drawing.Point(11, 115);
 			this.Label_Page2Warning1.Name = "Label_Page2Warning1";
 			this.Label_Page2Warning1.Size = new System.Drawing.Size(138, 12);
 			this.Label_Page2Warning1.TabIndex = 4;
 			this.Label_Page2Warning1.Text = "非ライセンスユーザー制限";
 			// 
 			// RadioButton_SendDivided
 			// 
 			this.RadioButton_SendDivided.Location = new System.Drawing.Point(210, 36);
 			this.RadioButton_SendDivided.Name = "RadioButton_SendDivided";
 			this.RadioButton_SendDivided.Size = new System.Drawing.Size(183, 16);
 			this.RadioButton_SendDivided.TabIndex = 2;
 			this.RadioButton_SendDivided.Text = "分割送信する(&D)";
 			// 
 			// RadioButton_SendAtOnce
 			// 
 			this.RadioButton_SendAtOnce.Checked = true;
 			this.RadioButton_SendAtOnce.Location = new System.Drawing.Point(14, 36);
 			this.RadioButton_SendAtOnce.Name = "RadioButton_SendAtOnce";
 			this.RadioButton_SendAtOnce.Size = new System.Drawing.Size(183, 16);
 			this.RadioButton_SendAtOnce.TabIndex = 1;
 			this.RadioButton_SendAtOnce.TabStop = true;
 			this.RadioButton_SendAtOnce.Text = "一気に送信する(&A)";
 			// 
 			// GroupBox_DivideOption
 			// 
 			this.GroupBox_DivideOption.Controls.Add(this.NumericUpDown_DivByte);
 			this.GroupBox_DivideOption.Controls.Add(this.RadioButton_SepNull);
 			this.GroupBox_DivideOption.Controls.Add(this.CheckBox_SepInclude);
 			this.GroupBox_DivideOption.Controls.Add(this.Label_ByteNotice);
 			this.GroupBox_DivideOption.Controls.Add(this.RadioButton_Sep0D0A);
 			this.GroupBox_DivideOption.Controls.Add(this.RadioButton_Sep0A);
 			this.GroupBox_DivideOption.Controls.Add(this.RadioButton_Sep0D);
 			this.GroupBox_DivideOption.FlatStyle = System.Windows.Forms.FlatStyle.System;
 			this.GroupBox_DivideOption.Location = new System.Drawing.Point(11, 103);
 			this.GroupBox_DivideOption.Name = "GroupBox_DivideOption";
 			this.GroupBox_DivideOption.Size = new System.Drawing.Size(380, 72);
 			this.GroupBox_DivideOption.TabIndex = 3;
 			this.GroupBox_DivideOption.TabStop = false;
 			this.GroupBox_DivideOption.Text = "分割バイト数設定";
 			// 
 			// NumericUpDown_DivByte
 			// 
 			this.NumericUpDown_DivByte.Location = new System.Drawing.Point(11, 21);
 			this.NumericUpDown_DivByte.Maximum = new decimal(new int[] {
 			1410065408,
 			2,
 			0,
 			0});
 			this.NumericUpDown_DivByte.Minimum = new decimal(new int[] {
 			1,
 			0,
 			0,
 			0});
 			this.NumericUpDown_DivByte.Name = "NumericUpDown_DivByte";
 			this.NumericUpDown_DivByte.Size = new System.Drawing.Size(55, 19);
 			this.NumericUpDown_DivByte.TabIndex = 0;
 			this.NumericUpDown_DivByte.Value = new decimal(new int[] {
 			10,
 			0,
 			0,
 			0});
 			// 
 			// RadioButton_SepNull
 			// 
 			this.RadioButton_SepNull.AutoSize = true;
 			this.RadioButton_SepNull.Location = new System.Drawing.Point(234, 22);
 			this.RadioButton_SepNull.Name = "RadioButton_SepNull";
 			this.RadioButton_SepNull.Size = new System.Drawing.Size(87, 16);
 			this.RadioButton_SepNull.TabIndex = 4;
 			this.RadioButton_SepNull.Text = "NULL (0x00)";
 			this.RadioButton_SepNull.Visible = false;
 			// 
 			// CheckBox_SepInclude
 			// 
 			this.CheckBox_SepInclude.AutoSize = true;
 			this.CheckBox_SepInclude.Checked = true;
 			this.CheckBox_SepInclude.CheckState = System.Windows.Forms.CheckState.Checked;
 			this.CheckBox_SepInclude.Location = new System.Drawing.Point(11, 45);
 			this.CheckBox_SepInclude.Name = "CheckBox_SepInclude";
 			this.CheckBox_SepInclude.Size = new System.Drawing.Size(196, 16);
 			this.CheckBox_SepInclude.TabIndex = 5;
 			this.CheckBox_SepInclude.Text = "セパレータ自身も送信データに含める";
 			this.CheckBox_SepInclude.Visible = false;
 			// 
 			// Label_ByteNotice
 			// 
 			this.Label_ByteNotice.AutoSize = true;
 			this.Label_ByteNotice.Location = new System.Drawing.Point(68, 25);
 			this.Label_ByteNotice.Name = "Label_ByteNotice";
 			this.Label_ByteNotice.Size = new System.Drawing.Size(27, 12);
 			this.Label_ByteNotice.TabIndex = 1;
 			this.Label_ByteNotice.Text = "byte";
 			// 
 			// RadioButton_Sep0D0A
 			// 
 			this.RadioButton_Sep0D0A.AutoSize = true;
 			this.RadioButton_Sep0D0A.Location = new System.Drawing.Point(133, 22);
 			this.RadioButton_Sep0D0A.Name = "RadioButton_Sep0D0A";
 			this.RadioButton_Sep0D0A.Size = new System.Drawing.Size(89, 16);
 			this.RadioButton_Sep0D0A.TabIndex = 3;
 			this.RadioButton_Sep0D0A.Text = "0x0D + 0x0A";
 			this.RadioButton_Sep0D0A.Visible = false;
 			// 
 			// RadioButton_Sep0A
 			// 
 			this.RadioButton_Sep0A.AutoSize = true;
 			this.RadioButton_Sep0A.Location = new System.Drawing.Point(72, 22);
 			this.RadioButton_Sep0A.Name = "RadioButton_Sep0A";
 			this.RadioButton_Sep0A.Size = new System.Drawing.Size(49, 16);
 			this.RadioButton_Sep0A.TabIndex = 2;
 			this.RadioButton_Sep0A.Text = "0x0A";
 			this.RadioButton_Sep0A.Visible = false;
 			// 
 			// RadioButton_Sep0D
 			// 
 			this.RadioButton_Sep0D.AutoSize = true;
 			this.RadioButton_Sep0D.Checked = true;
 			this.RadioButton_Sep0D.Location = new System.Drawing.Point(11, 22);
 			this.RadioButton_Sep0D.Name = "RadioButton_Sep0D";
 			this.RadioButton_Sep0D.Size = new System.Drawing.Size(49, 16);
 			this.RadioButton_Sep0D.TabIndex = 3;
 			this.RadioButton_Sep0D.TabStop = true;
 			this.RadioButton_Sep0D.Text = "0x0D";
 			this.RadioButton_Sep0D.Visible = false;
 			// 
 			// Label_FileName
 			// 
 			this.Label_FileName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
 			this.Label_FileName.ForeColor = System.Drawing.Color.Blue;
 			this.Label_FileName.Location = new System.Drawing.Point(11, 83);
 			this.Label_FileName.Name = "Label_FileName";
 			this.Label_FileName.Size = new System.Drawing.Size(384, 40);
 			this.Label_FileName.TabIndex = 2;
 			this.Label_FileName.Text = "ファイルが選択されていません";
 			// 
 			// Label_Page1Warning
 			// 
 			this.Label_Page1Warning.ForeColor = System.Drawing.Color.Red;
 			this.Label_Page1Warning.Location = new System.Drawing.Point(11, 127);
 			this.Label_Page1Warning.Name = "Label_Page1Warning";
 			this.Label_Page1Warning.Size = new System.Drawing.Size(384, 28);
 			this.Label_Page1Warning.TabIndex = 3;
 			this.Label_Page1Warning.Text = "注意： UDPで送信する場合，一定サイズを超えるデータグラムは破棄されますので注意してください。";
 			// 
 			// RadioButton_SeparatorDivide
 			// 
 			this.RadioButton_SeparatorDivide.AutoSize = true;
 			this.RadioButton_SeparatorDivide.Location = new System.Drawing.Point(20, 71);
 			this.RadioButton_SeparatorDivide.Name = "RadioButton_SeparatorDivide";
 			this.RadioButton_SeparatorDivide.Size = new System.Drawing.Size(143, 16);
 			this.RadioButton_SeparatorDivide.TabIndex = 2;
 			this.RadioButton_SeparatorDivide.Text = "セパレータ検出で分割(&S)";
 			// 
 			// TabControl_Main
 			// 
 			this.TabControl_Main.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
 			this.TabControl_Main.Controls.Add(this.TabPage1);
 			this.TabControl_Main.Controls.Add(this.TabPage2);
 			this.TabControl_Main.Controls.Add(this.TabPage3);
 			this.TabControl_Main.Controls.Add(this.TabPage4);
 			this.TabControl_Main.Controls.Add(this.TabPage5);
 			this.TabControl_Main.Location = new System.Drawing.Point(-1, 22);
 			this.TabControl_Main.Name = "TabControl_Main";
 			this.TabControl_Main.SelectedIndex = 0;
 			this.TabControl_Main.Size = new System.Drawing.Size(416, 216);
 			this.TabControl_Main.TabIndex = 2;
 			this.TabControl_Main.SelectedIndexChanged += new System.EventHandler(this.TabControl_Main_SelectedIndexChanged);
 			// 
 			// TabPage1
 			// 
 			this.TabPage1.AllowDrop = true;
 			this.TabPage1.Controls.Add(this.Button_Clear);
 			this.TabPage1.Controls.Add(this.Label_Page1Warning);
 			this.TabPage1.Controls.Add(this.Label_FileName);
 			this.TabPage1.Controls.Add(this.Button_SelectFile);
 			this.TabPage1.Controls.Add(this.Label_Page1Description);
 			this.TabPage1.Location = new System.Drawing.Point(4, 24);
 			this.TabPage1.Name = "TabPage1";
 			this.TabPage1.Size = new System.Drawing.Size(408, 188);
 			this.TabPage1.TabIndex = 0;
 			this.TabPage1.Text = "TabPage1";
 			this.TabPage1.DragDrop += new System.Windows.Forms.DragEventHandler(this.TabPage1_DragDrop);
 			this.TabPage1.DragEnter += new System.Windows.Forms.DragEventHandler(this.TabPage1_DragEnter);
 			// 
 			// Button_Clear
 			// 
 			this.Button_Clear.Location = new System.Drawing.Point(283, 51);
 			this.Button_Clear.Name = "Button_Clear";
 			this.Button_Clear.Size = new System.Drawing.Size(112, 28);
 			this.Button_Clear.TabIndex = 4;
 			this.Button_Clear.Text = "クリア(&C)";
 			this.Button_Clear.Click += new System.EventHandler(this.Button_Clear_Click);
 			// 
 			// Button_SelectFile
 			// 
 			this.Button_SelectFile.Location = new System.Drawing.Point(11, 51);
 			this.Button_SelectFile.Name = "Button_SelectFile";
 			this.Button_SelectFile.Size = new System.Drawing.Size(144, 28);
 			this.Button_SelectFile.TabIndex = 1;
 			this.Button_SelectFile.Text = "ダイアログで指定(&D)";
 			this.Button_SelectFile.Click += new System.EventHandler(this.Button_SelectFile_Click);
 			// 
 			// Label_Page1Description
 			// 
 			this.Label_Page1Description.Location = new System.Drawing.Point(11, 11);
 			this.Label_Page1Description.Name = "Label_Page1Description";
 			this.Label_Page1Description.Size = new System.Drawing.Size(384, 37);
 			this.Label_Page1Description.TabIndex = 0;
 			this.Label_Page1Description.Text = "送信するファイルを指定します。";
 			// 
 			// TabPage3
 			// 
 			this.TabPage3.Controls.Add(this.GroupBox_DivideOption);
 			this.TabPage3.Controls.Add(this.RadioButton_SeparatorDivide);
 			this.TabPage3.Controls.Add(this.RadioButton_ByteDivide);
 			this.TabPage3.Controls.Add(this.Label_Page3Description);
 			this.TabPage3.Location = new System.Drawing.Point(4, 24);
 			this.TabPage3.Name = "TabPage3";
 			this.TabPage3.Size = new System.Drawing.Size(408, 188);
 			this.TabPage3.TabIndex = 2;
 			this.TabPage3.Text = "TabPage3";
 			// 
 			// RadioButton_ByteDivide
 			// 
 			this.RadioButton_ByteDivide.AutoSize = true;
 			this.RadioButton_ByteDivide.Checked = true;
 			this.RadioButton_ByteDivide.Location = new System.Drawing.Point(20, 50);
 			this.RadioButton_ByteDivide.Name = "RadioButton_ByteDivide";
 			this.RadioButton_ByteDivide.Size = new System.Drawing.Size(111, 16);
 			this.RadioButton_ByteDivide.TabIndex = 1;
 			this.RadioButton_ByteDivide.TabStop = true;
 			this.RadioButton_ByteDivide.Text = "バイト数で分割(&Y)";
 			this.RadioButton_ByteDivide.CheckedChanged += new System.EventHandler(this.RadioButton_HowToDivide_Changed);
 			// 
 			// Timer_NoticeFinished
 			// 
 			this.Timer_NoticeFinished.Interval = 1500;
 			this.Timer_NoticeFinished.Tick += new System.EventHandler(this.Timer_NoticeFinished_Tick);
 			// 
 			// PictureBox_Icon
 			// 
 			this.PictureBox_Icon.BackColor = System.Drawing.Color.White;
 			this.PictureBox_Icon.Image = ((System.Drawing.Image)(resources.GetObject("PictureBox_Icon.Image")));
 			this.PictureBox_Icon.Location = new System.Drawing.Point(371, 3);
 			this.PictureBox_Icon.Name = "PictureBox_Icon";
 			this.PictureBox_Icon.Size = new System.Drawing.Size(36, 36);
 			this.PictureBox_Icon.TabIndex = 15;
 			this.PictureBox_Icon.TabStop = false;
 			// 
 			// PictureBox1
 			// 
 			this.PictureBox1.BackColor = System.Drawing.Color.White;
 			this.PictureBox1.Location = new System.Drawing.Point(-1, 0);
 			this.PictureBox1.Name = "PictureBox1";
 			this.PictureBox1.Size = new System.Drawing.Size(416, 44);
 			this.PictureBox1.TabIndex = 14;
 			this.PictureBox1.TabStop = false;
 			// 
 			// FileTransfer
 			// 
 			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
 			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
 			this.ClientSize = new System.Drawing.Size(413, 279);
 			this.ControlBox = false;
 			this.Controls.Add(this.Button_Back);
 			this.Controls.Add(this.Button_Next);
 			this.Controls.Add(this.Label_SubTitle);
 			this.Controls.Add(this.Button_Exit);
 			this.Controls.Add(this.Separator2);
 			this.Controls.Add(this.Label_MainTitle);
 			this.Controls.Add(this.Separator1);
 			this.Controls.Add(this.PictureBox_Icon);
 			this.Controls.Add(this.PictureBox1);
 			this.Controls.Add(this.TabControl_Main);
 			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
 			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
 			this.MaximizeBox = false;
 			this.MinimizeBox = false;
 			this.Name = "FileTransfer";
 			this.ShowInTaskbar = false;
 			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
 			this.Text = "FileTransfer";
 			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FileTransfer_FormClosing);
 			this.Load += new System.EventHandler(this.FileTransfer_Load);
 			this.TabPage5.ResumeLayout(false);
 			this.TabPage5.PerformLayout();
 			this.TabPage4.ResumeLayout(false);
 			this.TabPage4.PerformLayout();
 			((System.ComponentModel.ISupportInitialize)(this.NumericUpDown_ElapsedTime)).EndInit();
 			this.TabPage2.ResumeLayout(false);
 			this.TabPage2.PerformLayout();
 			this.GroupBox_DivideOption.ResumeLayout(false);
 			this.GroupBox_DivideOption.PerformLayout();
 			((System.ComponentModel.ISupportInitialize)(this.NumericUpDown_DivByte)).EndInit();
 			this.TabControl_Main.ResumeLayout(false);
 			this.TabPage1.ResumeLayout(false);
 			this.TabPage3.ResumeLayout(false);
 			this.TabPage3.PerformLayout();
 			((System.ComponentModel.ISupportInitialize)(this.PictureBox_Icon)).EndInit();
 			((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).EndInit();
 			this.ResumeLayout(false);
 
		}
		/// <summary>
		/// Delegate types for Invoke, so the two timer callbacks run their control updates on the
		/// UI thread.
		/// </summary>
		delegate void ShowProgressDelegate( object state );
		delegate void TransmitDelegate( object state );
	}
}
