/*
 * Handles the main form's shutdown, closing of docked windows, workspace save and load, spoken
 * alerts, backup restore and the menu items that open tool windows or dialogs. The docking
 * manager's closing event is routed by the name of the hosted control, so each kind of window can
 * veto its close or release its own state. Workspace loading unhooks that closing handler and the
 * active-window handler, and hands them to the loader so the rebuilt windows are wired again. Form
 * closing prompts the user, checks unsaved charts, stops feeds, threads and broker links, and
 * persists settings last. Several menu items reuse an existing docked window before creating a new
 * one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.IO;

using M4.Forms;
using M4.Trading;
using M4.Trading.Base;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Xml.Serialization;

using Telerik.WinControls;
using Telerik.WinControls.UI.Docking;
using Telerik.WinControls.UI;
using Telerik.WinControls.Zip;

using TweetSharp;

using System.Windows.Forms;

namespace M4
{
	public partial class frmMain : RadForm
	{
		/// <summary>
		/// Runs before a docked window closes; it finds the hosted control and, depending on its
		/// Name, cancels the close, asks the user to save, or drops the control from the shared
		/// lookups.
		/// </summary>
		private void _DocMan_OnDockWindowClosing(object sender, DockWindowCancelEventArgs e)
		{
			EnableControls(false);

			Control documentWindowController = null;
			// The control is taken from NewWindow when that window hosts one, otherwise from
			// OldWindow; ClearControls below makes the same choice.
			if (IsWindowValid(e.NewWindow))
			{
				documentWindowController = e.NewWindow.Controls[0];
			}
			else if (IsWindowValid(e.OldWindow))
			{
				documentWindowController = e.OldWindow.Controls[0];
			}
			if (documentWindowController == null)
			{
				return;
			}

			string name = documentWindowController.Name;            
			switch (name)
			{
				case "ctlChart":
				case "ctlCharts":
				{
					RadDock docContainer = documentWindowController as RadDock;
					// A chart that AddNewDocument put directly in the window has no container: it is
					// the window's own control, and there are no inner windows to close.
					if (docContainer != null && docContainer.DockWindows.Count > 0 || documentWindowController is ctlChart)
					{
						// Null when the chart was placed directly in the window, which sends it
						// straight to the chart branch.
						DockWindow newWindow = docContainer?.DockWindows[0];
						if (newWindow == null || 
							newWindow.Controls.Count > 0)
						{
							// Picks the chart inside the first inner window, or the controller
							// itself when there is no container.
							ctlChart chart = (newWindow?.Controls[0] ?? documentWindowController) as ctlChart;

							if (chart != null)
							{
								// check to see if chart has changes and save if needed
								if (!chart.QuerySaveChanges())
								{
									chart.EnableControls(true);
									e.Cancel = true;
									return;
								}

                                // A chart with subscribers cannot close; the close is vetoed after
                                // its changes have already been saved or discarded.
                                if (chart.Subscribers > 0)
								{
									RadMessageBox.Show("The chart is currently in use.", "Error", MessageBoxButtons.OK, RadMessageIcon.Info);
									chart.EnableControls(true);
									e.Cancel = true;
									return;
								}

								chart.DisposeEx();
                            }
                        }

						newWindow?.Close();

						// close all windows contained inside it
						int count = docContainer?.DockWindows.Count ?? 0;
						for (int i = 0; i < count; i++)
						{
							try
							{
								// we always remove the first window
								var dockWindowToRemove = docContainer.DockWindows[0];
								dockWindowToRemove?.Close();
							}
							catch (Exception)
							{
							}
						}
					}
					ActiveChart = null;
					EnableControls(false);	// enables/disables New Chat button based on whether any charts remain
				}
					break;
				case "ctlPortfolio":
					// The portfolio window can never be closed through the docking manager.
					e.Cancel = true;
					break;
				case "NewsReader":
					((NewsReader)documentWindowController).SaveSettings();
					break;
				case "ctlChat":
					((ctlChat)documentWindowController).Disconnect();
					break;
				case "dpDataManager":
				{
					RadDock docContainer = documentWindowController as RadDock;
					if (docContainer != null && docContainer.DockWindows.Count > 0)
					{
						// Every inner window is closed, always taking index 0, because each close
						// shortens the collection.
						int count = docContainer.DockWindows.Count;
						for (int i = 0; i < count; i++)
						{
							DockWindow newWindow = docContainer.DockWindows[0];
							if (newWindow != null)
							{
								// Make sure when closing the Control Panel that
								// we clean up the wacthers
								if (newWindow.Text == "Watch" &&
									newWindow.Controls.Count > 0)
								{
									ctlWatch ctlWatch = newWindow.Controls[0] as ctlWatch;
									if (ctlWatch != null && ctlWatch.IsIxreTia)
									{
										// IxreTiaWindows is shared state and is locked here
										// before a closing watch list removes its entry.
										lock (IxreTiaWindows)
										{
											IxreTiaWindows.Remove(ctlWatch.UniqueName);
										}
									}
								}
								// Close window inside container
								newWindow.Close();
							}
						}
					}
					ActiveChart = null;
					EnableControls(false);	// enables/disables New Chat button based on whether any charts remain
				}
					break;
				case "CustomBrowser":
					documentWindowController.Dispose();
					break;
				case "ctlRsScheduler":
				{
					// Detaches the scheduler control from its window and drops the field, so the
					// next request builds a new scheduler.
					ClearControls();

					_schedulerWindow = null;
				}
					break;
				case "_loopsTradePanel":
					ClearControls();
					break;
				case "ctlRelativeStrength":
                {
                    // The relative strength and scanner windows are tracked by UniqueName;
                    // removing the entry lets a window with the same name be opened again.
                    if (documentWindowController is ctlRelativeStrength relativeStrengthWindow && RelativeStrengthWindows.ContainsKey(relativeStrengthWindow.UniqueName))
                        RelativeStrengthWindows.Remove(relativeStrengthWindow.UniqueName);
                }
				    break;
				case "ctlScanner":
                { 
                    if (documentWindowController is ctlScanner scanWindow && MktScannerWindows.ContainsKey(scanWindow.UniqueName))
                        MktScannerWindows.Remove(scanWindow.UniqueName);
                }
				    break;
				case "OutputWindow":
				{
                    ClearControls();
                    _outputWindow = null;
                }
				    break;
			}

            // Removes the hosted control from whichever window supplied it at the top of this
            // handler.
            void ClearControls()
            {
                if (IsWindowValid(e.NewWindow))
                {
                    e.NewWindow.Controls.RemoveAt(0);
                }
                else if (IsWindowValid(e.OldWindow))
                {
                    e.OldWindow.Controls.RemoveAt(0);
                }
            }

            bool IsWindowValid(DockWindow window)
            {
                // A window counts only when it is non-null and hosts at least one control, since
                // callers read Controls[0].
                return window != null && window.Controls.Count > 0;
            }
        }

		/// <summary>
		/// Handle on exit save, backup and close choice
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void frmMain_FormClosing(object sender, FormClosingEventArgs args)
		{
			// Returns without prompting or saving when the form has not finished loading or the
			// LSTR setting is blank or not exactly 47 characters long.
			if (!_loaded //Closing MainForm before it is loaded
			 || String.IsNullOrWhiteSpace(Properties.Settings.Default.LSTR)
			 || Properties.Settings.Default.LSTR.Length != 47) return;

			if (args.CloseReason == CloseReason.UserClosing &&
				this.FormElement.TitleBar.IconPrimitive.IsMouseOver)
			{
				// http://msdn.microsoft.com/en-us/library/system.windows.forms.form.formclosing.aspx
				// Detect if the user wants to close the app
				// Could also be minimize the window via right-click and close->cancel
				args.Cancel = true;
				return;
			}

			// Save backs up and offers a workspace save before closing; Cancel stops the close.
			// Any other result closes without saving a workspace.
			var dialogResult = new frmMainCloseDialog().ShowDialog();

			if (dialogResult == SaveDialogResult.Save)
			{ // BACKUP DATA AS WELL
				frmSaveBackup.BackUpSettingsDate();
				this.SaveWorkspaceDialog();
			}
			if (dialogResult == SaveDialogResult.Cancel)
			{	// ABORT CLOSING
				args.Cancel = true;
				return;
			}

			// SAVE BACK-UP DATA
			frmSaveBackup.BackUpSettingsDate();
			Properties.Settings.Default.WindowState = this.WindowState;

			// Position and size are stored only in the normal state, so maximized or minimized
			// bounds never overwrite the restore bounds.
			if (this.WindowState == FormWindowState.Normal)
			{ //Save all positions and size
				Properties.Settings.Default.LastPos = this.Location;
				Properties.Settings.Default.LastSize = this.Size;
			}

			// check to see if charts has unsaved changes
			foreach (DockWindow dockWindow in DockingManager.DockWindows)
			{
				// Charts are recognised here by Tag, not Name. A refused save cancels the close
				// after the backup already ran; the settings changed above stay unsaved because
				// Save runs at the end.
				if (dockWindow != null && dockWindow.Controls.Count > 0 && dockWindow.Controls[0] != null)
				{
					if(dockWindow.Controls[0].Tag != null && dockWindow.Controls[0].Tag.ToString()=="ctlChart")
					{
						if (!((ctlChart)dockWindow.Controls[0]).QuerySaveChanges())
						{
							// abort
							args.Cancel = true;
							return;
						}
					}
					//disconnect chat
					else if (dockWindow.Controls[0].Name == "ctlChat")
					{
						((ctlChat)dockWindow.Controls[0]).Disconnect();
					}
				}
			}
			if (_ctlPortfolio != null)
			{
				_ctlPortfolio.SavePortfolio();
			}

			// Attempt to shut down all running threads.
			ThreadManager.Manager.Dispose();

			// Stop all data feeds.
			if (this.DataManager != null)
			{
				try
				{
					this.DataManager.StopData();
					this.DataManager = null;
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex);
				}
			}

			// Close all possibly running connections with brokers.
			try
			{
				// Both trading managers are disposed in one try, so a failure in the first skips
				// the second.
				TradingManager.Dispose();
                M4.Trading.Base.TradingLink.Manager.Dispose();
			}
			catch (Exception) { }

			if (this.ctlChat != null)
			{
				this.ctlChat.Disconnect();
			}

			SaveRsSchedulerItems();

			// CORE-917: save settings last
			Properties.Settings.Default.Save();

            // The event handlers are unhooked before the docking manager is disposed, so its
            // teardown cannot call back into this form.
            RadDockEvents.TabStripItemCreating -= RadDockEvents_TabStripItemCreating;            
            OutputWindow.ActiveItemsChanged -= OutputWindow_ActiveItemsChanged;
            DockingManager.Dispose();
        }

        private void mnuFileLoadWorkspace_Click(object sender, EventArgs e)
		{
			this.LoadWorkspaceDialog();
		}

		public void LoadWorkspaceDialog()
		{
			// Nothing happens without a data manager. The workspace folder is created first so the
			// dialog can open in it.
			if (DataManager == null) return;

			Utils.CreateDirectoryIfNotExist(PathConstants.WorkSpaces);

			var openFileDialog = new OpenFileDialog
			{
				DefaultExt = WorkspaceItem.WorkSpaceExtension,
				Filter = "Wokspace|*." + WorkspaceItem.WorkSpaceExtension,
				InitialDirectory = PathConstants.WorkSpaces
			};
			if (openFileDialog.ShowDialog().IsOk())
			{
				this.LoadWorkspace(openFileDialog.FileName);
			}
		}

		/// <summary>
		/// Locks the form and menu while a workspace file rebuilds the docked windows.
		/// </summary>
		private void LoadWorkspace(string path)
		{
			Enabled = false;
            cntMainMenu.DropDown.Enabled = false;

			// unhook events so that autohide doesnt trigger any events
			DockingManager.DockWindowClosing -= _DocMan_OnDockWindowClosing;
			DockingManager.ActiveWindowChanged -= _DocMan_OnActiveWindowChanged;

			try
			{
				// The loader receives the form's handlers so it can attach them to the windows and
				// containers it creates.
				WorkSpaceSaveLoadHandler.LoadWorkspace(
					this,
					path,
					DockingManager,
					this.DataManager,
					_DocMan_OnDockWindowClosing,
					this._chartContainingRadDock_ActiveContentChanged,
					this.TransactionCommitting,
					_DocMan_OnActiveWindowChanged,
					this.TransactionCommitted,
					this.DataManagerRadDock_AutoHideWindowDisplayed,
					this.FloatingWindowCreatedNoTitle);
			}
			catch (Exception ex)
			{
				RadMessageBox.Show(ex.ToString(), "Error", MessageBoxButtons.OK, RadMessageIcon.Exclamation);
			}
			finally
			{
				// Handlers and input are restored in finally, so a failed load still leaves the
				// form usable after the error is shown.
				DockingManager.DockWindowClosing += _DocMan_OnDockWindowClosing;
				DockingManager.ActiveWindowChanged += _DocMan_OnActiveWindowChanged;

				Enabled = true;
				cntMainMenu.DropDown.Enabled = true;
			}
		}

		public void SaveWorkspaceDialog()
		{
			// Does nothing without a data manager; otherwise it writes the docking layout to the
			// chosen file.
			if (DataManager == null) return;

			Utils.CreateDirectoryIfNotExist(PathConstants.WorkSpaces);

			// Displays a SaveFileDialog which can be used to determine
			// the location where the current workspace file should be saved.
			var saveFileDialog = new SaveFileDialog
			{
				DefaultExt = WorkspaceItem.WorkSpaceExtension,
				Filter = "Wokspace|*." + WorkspaceItem.WorkSpaceExtension,
				InitialDirectory = PathConstants.WorkSpaces
			};

			if (saveFileDialog.ShowDialog().IsOk())
			{
				WorkSpaceSaveLoadHandler.SaveWorkspace(saveFileDialog.FileName, DockingManager);
			}
		}

		private void mnuFileSaveWorkspace_Click(object sender, EventArgs e)
		{
			this.SaveWorkspaceDialog();
		}

		/// <summary>
		/// Waits for the worker to go idle, pumping messages so the UI stays responsive, then
		/// queues the text. Other handlers can run during that wait, and any error is ignored.
		/// </summary>
		public void Speak(string text)
		{
			try
			{
				while (BackgroundWorker1.IsBusy)
				{
					Application.DoEvents();
				}

				BackgroundWorker1.RunWorkerAsync(text);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Plays one sound per comma-separated item. An item containing "[" loses its first and
		/// last characters. For example, "[AB]" gives "AB", which plays A.wav then B.wav when the
		/// previous item was "symbol", "news alert" or "trade alert", and multiple.wav otherwise. A
		/// one-character bracketed item always plays its own file.
		/// </summary>
		private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
		{
			string[] list = e.Argument.ToString().Split(',');

			string last = "";
			foreach (string l in list)
			{
				string soundName = l;

				// Custom sounds
				if (soundName.IndexOf("[") != -1)
				{
					soundName = soundName.Substring(1, soundName.Length - 2);

					if (soundName.Length > 1 && last != "symbol" && last != "news alert" && last != "trade alert")
					{
						UnmanagedMethods.PlaySound(Path.Combine(PathConstants.DefaultSoundsPath, "multiple.wav"), 0, WS_MINIMIZEBOX);
					}
					else
					{
						for (int i = 0; i < soundName.Length; i++)
						{
							UnmanagedMethods.PlaySound(Path.Combine(PathConstants.DefaultSoundsPath, soundName[i] + ".wav"), 0, WS_MINIMIZEBOX);
						}
					}
				}
				else
				{// Default Sounds
					UnmanagedMethods.PlaySound(Path.Combine(PathConstants.DefaultSoundsPath, soundName + ".wav"), 0, WS_MINIMIZEBOX);
				}

				// The stripped name is kept, so a bracketed item is compared against the next one
				// without its brackets.
				last = soundName;
			}
		}

		#region Expert Advisors

		public void LoadExpertAdvisors()
		{
			// On an ExpertAdvisorIOException the message is shown and ExpertAdvisors keeps its old
			// value.
			ExpertAdvisorIO eaIO = new ExpertAdvisorIO();
			try
			{
				this.ExpertAdvisors = eaIO.LoadExpertAdvisors();
			}
			catch (ExpertAdvisorIOException ex)
			{
				RadMessageBox.Show(ex.Message, "Error:", MessageBoxButtons.OK, RadMessageIcon.Error);
			}

		}

		private void mnuExpertAdvisors_Click(object sender, EventArgs e)
		{
			// Loads on first use. If loading failed, the dialog receives whatever list is held,
			// possibly null, and the next click retries.
			if (this.ExpertAdvisors == null)
			{
				this.LoadExpertAdvisors();
			}

			frmExpertAdvisors frmEAs = new frmExpertAdvisors(this.ExpertAdvisors, this.ActiveChart);
			frmEAs.ShowDialog(this);
		}

		#endregion

		private void mnuConsensusReport_Click(object sender, EventArgs e)
		{
			// Skips the report when there is no active chart or its chart component has been
			// disposed.
			if (ActiveChart == null || ActiveChart.StockChartX1.IsDisposed) return;

			this.ActiveChart.ShowConsensus();
		}

		private void mnuNN_Click(object sender, EventArgs e)
		{
			frmNN nn = new frmNN();
			nn.ShowDialog();
		}

		private void mnuDataFeedNews_Click(object sender, EventArgs e)
		{
			// A null news feed means no active data feed supports news, which gets a message
			// instead of a window.
			var newsSupported = DataManager.GetNewsDataFeed();
			if (newsSupported != null)
			{

				// An existing news window is activated rather than duplicated; activation is
				// skipped until the form has loaded.
				foreach (DockWindow p in this.DockingManager.DockWindows)
				{
					if (p.Controls.Count == 0) continue;
					if (p.Controls[0].Name != "ctlDataFeedNews") continue;

					var ctrlDataFeedNews = (M4.User_Controls.ctlDataFeedNews)p.Controls[0];
					if (ctrlDataFeedNews != null)
					{
						if (_loaded)
							DockingManager.ActiveWindow = p;
						return;
					}
				}

				// The control is rebuilt only if missing or disposed. CloseAndDispose on the
				// window can dispose the old control when its window closes.
				if (this._dataFeedNews == null || this._dataFeedNews.Disposing || this._dataFeedNews.IsDisposed)
				{
					this._dataFeedNews = new M4.User_Controls.ctlDataFeedNews(newsSupported)
					{
						Dock = DockStyle.Fill
					};
				}

				DocumentWindow newsWindow = new DocumentWindow("Data Feed News")
				{
					CloseAction = DockWindowCloseAction.CloseAndDispose,
					ToolCaptionButtons = ToolStripCaptionButtons.Close | ToolStripCaptionButtons.SystemMenu,
					DocumentButtons = DocumentStripButtons.Close | DocumentStripButtons.ActiveWindowList,
					Image = Properties.Resources.Tab_News

				};

                newsWindow.Controls.Add(this._dataFeedNews);

				DockingManager.AddDocument(newsWindow);

			}
			else
			{
				RadMessageBox.Show("Thre is no active datafeed that supports news.");
			}
		}

		private void mnuNewsReader_Click(object sender, EventArgs e)
		{
			foreach (DockWindow p in this.DockingManager.DockWindows)
			{
				if (p.Controls.Count == 0) continue;
				if (p.Controls[0].Name != "NewsReader") continue;

				NewsReader reader = (NewsReader)p.Controls[0];
				if (reader != null)
				{
					if (_loaded)
						DockingManager.ActiveWindow = p;
					return;
				}
			}

			// Same reuse rule as the data feed news control: an existing reader window is
			// activated, and a disposed reader is rebuilt.
			if (this._newsReader == null || this._newsReader.Disposing || this._newsReader.IsDisposed)
			{
				this._newsReader = new NewsReader
				{
					Dock = DockStyle.Fill
				};
			}

			ToolWindow toolWindow = new ToolWindow("News Reader")
			{
				CloseAction = DockWindowCloseAction.CloseAndDispose,
				ToolCaptionButtons = ToolStripCaptionButtons.Close | ToolStripCaptionButtons.SystemMenu,
				DocumentButtons = DocumentStripButtons.Close | DocumentStripButtons.ActiveWindowList,
				Image = Properties.Resources.RSSFeeds,
				Margin = new Padding(2, 2, 2, 2)
			};

			toolWindow.Controls.Add(this._newsReader);

			this.DockingManager.AddDocument(toolWindow);
		}

		private void mnuGeneticAlgorithm_Click(object sender, EventArgs e)
		{
			foreach (DockWindow p in this.DockingManager.DockWindows)
			{
				if (p.Controls.Count == 0) continue;
				if (p.Controls[0].Name != "ctlGeneticProgramming") continue;

				DockingManager.ActiveWindow = p;
				return;
			}

			// Unlike the news windows, a new control is created whenever no window hosts one.
			this._geneticAlgorithm = new ctlGeneticProgramming(this,this.DataManager)
			{
				Dock = DockStyle.Fill
			};

			DocumentWindow toolWindow = new DocumentWindow("Genetic Algorithm");

			toolWindow.Controls.Add(this._geneticAlgorithm);

			this.DockingManager.AddDocument(toolWindow);
		}

		/// <summary>
		/// Returns true only when a service exists and the send returns a non-null result; any
		/// exception gives false.
		/// </summary>
		public bool SendTweet(string message)
		{
			try
			{
				if (this.TwitterService != null)
				{
					if (this.TwitterService.SendTweet(new SendTweetOptions { Status = message }) != null)
						return true;
				}
			}
			catch (Exception)
			{}

			return false;
		}

		/// <summary>
		/// Disconnects and disposes the current chat control, if any; the field still refers to it
		/// afterwards.
		/// </summary>
		public void CloseChat()
		{
			if (ctlChat != null)
			{
				this.ctlChat.Disconnect();
				this.ctlChat.Dispose();
			}
		}

		public void LoadChat()
		{
			// Only a chat control tagged "Chat & Media" is reused; other chat controls are
			// skipped.
			foreach (DockWindow p in this.DockingManager.DockWindows)
			{
				if (p.Controls.Count == 0) continue;
				if (p.Controls[0].Name != "ctlChat") continue;

				var registeredControl = p.Controls[0] as ctlChat;
				if (registeredControl != null)
				{
					if (registeredControl.Tag.ToString() != "Chat & Media") continue;

					DockingManager.ActiveWindow = p;
					return;
				}
			}

			var ctlChat = new ctlChat(DataManager)
			{
				Dock = DockStyle.Fill,
				Tag = "Chat & Media"
			};

			// A control that failed to load is disposed and no window is added, so the ctlChat
			// field keeps its previous value.
			if (!ctlChat.Loaded)
			{
				ctlChat.Dispose();
				return;
			}

			ToolWindow toolWindow = new ToolWindow("Chat && Media")
			{
				CloseAction = DockWindowCloseAction.CloseAndDispose,
				ToolCaptionButtons = ToolStripCaptionButtons.Close | ToolStripCaptionButtons.SystemMenu,
				DocumentButtons = DocumentStripButtons.Close | DocumentStripButtons.ActiveWindowList,
				Image = Properties.Resources.Tab_Chat
			};

			toolWindow.Controls.Add(ctlChat);

			this.DockingManager.AddDocument(toolWindow);

			// The field is set only after the window is docked, so CloseChat later acts on this
			// control.
			this.ctlChat = ctlChat;
		}

		private void mnuChat_Click(object sender, EventArgs e)
		{
			// The current chat is closed before LoadChat searches for a window to activate or
			// builds a new control.
			CloseChat();
			LoadChat();
		}

		private void mnuOrganizer_Click(object sender, EventArgs e)
		{
			new frmOrganizer().ShowDialog();
		}

		private void mnuSaveBackUp_Click(object sender, EventArgs e)
		{
			frmSaveBackup save = new frmSaveBackup();
			save.ShowDialog();
			// The backup dialog's output text, when present, goes to the output window as an info
			// message.
			if (save.DataOutput != null)
				this.WriteOutput(save.DataOutput, OutputIcon.Info, OutputType.Messages);
		}

		private void mnuRestoreBackUp_Click(object sender, EventArgs e)
		{
			try
			{
				var dlg = new OpenFileDialog();
				dlg.DefaultExt = ".zip";
				dlg.CheckPathExists = true;
				dlg.CheckFileExists = true;
				dlg.AddExtension = true;
				dlg.Filter = "Zip files|*.zip";
				dlg.ValidateNames = true;
				// Rejects a chosen name that does not end in ".zip"; the check is case-sensitive,
				// so ".ZIP" is refused.
				dlg.FileOk += (o, ea) =>
					{
						if (!dlg.FileName.EndsWith(".zip"))
						{
							MessageBox.Show("Please provide a file with the '.zip' extension");
							ea.Cancel = true;
						}

					};
				if (dlg.ShowDialog().IsOk())
				{
					Utils.CreateDirectoryIfNotExist(PathConstants.MyDocuments);
					using (var zip = File.Open(dlg.FileName,FileMode.Open))
					{
						using (ZipArchive archiver = new ZipArchive(zip))
						{
							try
							{
								// The base path gets a trailing separator so the prefix test below
								// cannot match a sibling folder, such as "Docs2" against "Docs".
								string baseDirectory = Path.GetFullPath(PathConstants.MyDocuments);
								if (!baseDirectory.EndsWith(Path.DirectorySeparatorChar.ToString()))
									baseDirectory += Path.DirectorySeparatorChar;

								foreach (var entry in archiver.Entries)
								{
									// Each entry is resolved to a full path; one that lands
									// outside the base folder, for example through "..", is
									// skipped.
									string targetPath = Path.GetFullPath(Path.Combine(baseDirectory, entry.FullName));
									if (!targetPath.StartsWith(baseDirectory, StringComparison.OrdinalIgnoreCase))
										continue;

									var stream = entry.Open();
									var fileBytes = new byte[entry.Length];
									// A Read may return fewer bytes than asked, so it is repeated until the entry is read.
									int read = 0, count;
									while (read < fileBytes.Length && (count = stream.Read(fileBytes, read, fileBytes.Length - read)) > 0)
										read += count;
									Directory.CreateDirectory(Path.GetDirectoryName(targetPath));
									// A folder entry (its name ends with the separator) only makes its folder.
									if (Path.GetFileName(targetPath).Length == 0)
										continue;
									using (var file = new FileStream(targetPath, System.IO.FileMode.Create))
									{
										file.Write(fileBytes, 0, fileBytes.Length);
									}
								}
							}
							catch (Exception ex)
							{
								// Extraction errors are written to the output window, but the
								// restart below still happens.
								WriteOutput(ex);
							}
						}
					}
					// prevent closing window
					FormClosing -= frmMain_FormClosing;

					// Restart application.
					// ping returns once per second (1000ms) and returns one response
					// (can be changed using -t n option, but that's enough for our needs)
					Process.Start(new ProcessStartInfo()
					{
						Arguments = "/C ping 127.0.0.1 -n 2 && \"" + Application.ExecutablePath + "\"",

						WindowStyle = ProcessWindowStyle.Hidden,
						CreateNoWindow = true,
						FileName = "cmd.exe"
					});
					Application.Exit();
				}
			}
			catch (Exception ex)
			{
				WriteOutput(ex);
			}
		}

		private void mnuFile_Click(object sender, EventArgs e)
		{

		}

		private void appMenu_Click(object sender, EventArgs e)
		{

		}

		private void mnuView_Click(object sender, EventArgs e)
		{

		}

		private void mnuData_Click(object sender, EventArgs e)
		{

		}

		private void mnuAI_Click(object sender, EventArgs e)
		{

		}

		private void mnuHelp_Click(object sender, EventArgs e)
		{

		}

		private void frmMain_MouseClick(object sender, MouseEventArgs e)
		{

		}

		protected void OnTitlebarClick()
		{
			// Opens the main menu at the form's top-left corner.
			this.cntMainMenu.Show(this, Point.Empty);
		}

		protected override CreateParams CreateParams
		{
			get
			{
				// Clears the WS_MINIMIZEBOX bit so the window is created without a minimize box.
				var createParams = base.CreateParams;
				createParams.Style &= ~WS_MINIMIZEBOX;

				return createParams;
			}
		}

		private void mnuSVA_Click(object sender, EventArgs e)
		{
			// Each of these three handlers passes a fixed address and a tab title to OpenURL.
			string url = "https://structuralvaluation.com/Account/Login";
			this.OpenURL(url, "My SVA");
		}

		private void mnuMyEWI_Click(object sender, EventArgs e)
		{
			string url = "http://my.elliottwave.com/secure/default.aspx?ReturnUrl=%2f";
			this.OpenURL(url, "My EWI");
		}

		private void mnuStage5TradingAnalyzer_Click(object sender, EventArgs e)
		{
			string url = "https://stage5trading.com/s5-members/login";
			this.OpenURL(url, "Stage 5 Trading Analyzer");
		}

		private void mnuBrokerManagerConnector_Click(object sender, EventArgs e)
		{
			// The dialog is modal and disposed by the using block when it closes.
			using (var bmDialog = new M4.Trading.Forms.BrokerManagerDialog(this.TradingManager))
				bmDialog.ShowDialog(this);
		}

		private void mnuPortfolioManagerConnector_Click(object sender, EventArgs e)
		{
			// The licensed managers are listed from PortfolioManagers, which only this fills.
			RefreshPortfolio();
			using (var pmDialog = new M4.Trading.Forms.PortfolioManager(this.TradingManager))
				pmDialog.ShowDialog(this);
		}

		private void mnuExecutionGroupsAndProfiles_Click(object sender, EventArgs e)
		{
			// The dialog is modeless; its FormClosed handler releases its subscriptions when it
			// closes.
			var formEGAP = new M4.Trading.Forms.ExecutionGroupsAndProfilesDialog();
			formEGAP.Show(this);
			formEGAP.FormClosed += Egap_FormClosed;
		}

		private void mnuTalnetorSuitabilityDialog_Click(object sender, EventArgs e)
		{
			var formEGAP = new M4.Trading.Forms.TalnetorSD.TalnetorSuitabilityDialog();
			formEGAP.Show(this);
			formEGAP.FormClosed += mnuTalnetorSuitabilityDialog_FormClosed;
		}

        #region Unsubscribe events

        /// <summary>
        /// Casts the sender with as, so a sender of another type would throw here.
        /// </summary>
        private void Egap_FormClosed(object sender, FormClosedEventArgs e)
        {
            (sender as M4.Trading.Forms.ExecutionGroupsAndProfilesDialog).Unsubcribe();
        }

		private void mnuTalnetorSuitabilityDialog_FormClosed(object sender, FormClosedEventArgs e)
		{
			(sender as M4.Trading.Forms.TalnetorSD.TalnetorSuitabilityDialog).Unsubscribe();
		}
		#endregion
	}
}
