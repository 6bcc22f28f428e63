/*
 * Shows stories gathered from RSS feeds in a virtual-mode grid, with the selected story's
 * description in a label beneath it. On load, a background thread restores the saved list from
 * news.xml and then calls UpdateNews, which merges new feed items into _news under _newsLock,
 * prunes them by age and sorts them newest first. ApplyFilter then copies a subset into
 * _newsFiltered, and the grid reads every cell from that list through CellValueNeeded, so a grid
 * row index is always an index into _newsFiltered. Menu actions find the matching entry in _news
 * by EventId and change its flags. Two timers mark a story read after a second of selection and
 * re-fetch the feeds periodically, and SaveSettings writes back the splitter ratio and the whole
 * list.
 */
using CustomUi.Components;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Resources;
using System.ServiceModel;
using System.ServiceModel.Syndication;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4
{
    public partial class NewsReader : M4Component
    {
        /// <summary>
        /// Chooses which subset of _news ApplyFilter copies into _newsFiltered; Visible is the
        /// default and is also what the No Filter item and deletions switch back to.
        /// </summary>
        public enum FilterType
        {
            Read,
            Unread,
            Favorite,
            Visible,
            Deleted,
            SearchResults,
        }

        /// <summary>
        /// Set in NewsReader_Load to the instance that loaded last; background work calls Invoke
        /// through it to reach the UI thread, and each use checks first that it is non-null and not
        /// disposed.
        /// </summary>
        public static NewsReader GInstance;

        /// <summary>
        /// Master list of every known story, replaced wholesale by LoadNews and re-sorted by
        /// UpdateNews; filters and flag changes never remove entries from it, only RemoveOldNews
        /// does.
        /// </summary>
        private List<NewsEvent> _news = new List<NewsEvent>();
        /// <summary>
        /// Held by UpdateNews for the whole fetch, merge, prune and sort, so two refreshes cannot
        /// interleave their changes to _news.
        /// </summary>
        private readonly object _newsLock = new object();
        /// <summary>
        /// The list the grid shows; row i of radGrdNews is _newsFiltered[i]. Its elements are the
        /// same NewsEvent objects held in _news, so flag changes made through either list show in
        /// both.
        /// </summary>
        private List<NewsEvent> _newsFiltered = new List<NewsEvent>();
        /// <summary>
        /// Remembered so a refresh reapplies the view the user chose and so SelectionChanged can
        /// pick the context menu that fits the Deleted view.
        /// </summary>
        private FilterType _currentFilter = FilterType.Visible;
        /// <summary>
        /// Runs once per selection: DoSelect starts it, and its own Tick handler stops it.
        /// </summary>
        private readonly Timer _markAsReadTimer = new Timer();
        /// <summary>
        /// EventId of the story that was selected when the timer started; the tick marks a story
        /// read only if the selected row still holds this id.
        /// </summary>
        private String _markAsReadId = "";
        /// <summary>
        /// Interval comes from the Refresh setting in minutes; DoSelect restarts it, so reading
        /// stories keeps pushing the next automatic refresh back.
        /// </summary>
        public System.Windows.Forms.Timer AutoRefreshTimer = new Timer();
        private List<String> _feeds = new List<String>();
        /// <summary>
        /// Number of days of stories kept; ReloadFeeds overwrites it from settings before every
        /// merge, so 7 only applies until the first refresh.
        /// </summary>
        private int _history = 7;
        /// <summary>
        /// Created in NewsReader_Load and used for the CouldNotRead, SearchResultsFound and
        /// CopyProcess strings, so it is null until the control has loaded.
        /// </summary>
        private ResourceManager _locRm;

        public NewsReader()
        {
            InitializeComponent();

            // The designer declares these column fields but never assigns them; they are taken
            // here by position (0 image, 1 news, 2 date) so that CellValueNeeded can compare
            // e.Column against them, which breaks if the designer columns are reordered.
            colIcon = this.radGrdNews.Columns[0] as Telerik.WinControls.UI.GridViewImageColumn;
            colNews = this.radGrdNews.Columns[1] as Telerik.WinControls.UI.GridViewTextBoxColumn;
            colDate = this.radGrdNews.Columns[2] as Telerik.WinControls.UI.GridViewTextBoxColumn;
        }

        /// <summary>
        /// Starts the first load on a background thread with the wait cursor on; InitializeNews
        /// turns the cursor off again once the list is shown.
        /// </summary>
        private void NewsReader_Load(object sender, EventArgs e)
        {
            GInstance = this;
            _locRm = new ResourceManager("M4.NewsReader.Globalization.Language", typeof(NewsReader).Assembly);

            ApplyLanguage();

            WaitCursor(true);

            ThreadManager.Manager.StartNewBackgroundThread(InitializeNews);

            // The setting stores the splitter as a fraction of the control's height, e.g. 0.8 ×
            // 302 = 241 px; 0 means nothing was saved yet, which leaves 75 px for the story pane
            // (302 − 75 = 227).
            if (Properties.Settings.Default.Splitter != 0)
            {
                splitContainer1.SplitterDistance = (int)(this.Height * Properties.Settings.Default.Splitter);
            }
            else
            {
                splitContainer1.SplitterDistance = this.Height - 75;
            }

            // One second of continuous selection before a story counts as read.
            _markAsReadTimer.Interval = 1000;
            _markAsReadTimer.Tick += _markAsReadTimer_Tick;

            // Minutes are converted to milliseconds, e.g. 5 × 60000 = 300000; the setting has to
            // be at least 1, since a Windows Forms Timer rejects an interval below 1.
            AutoRefreshTimer.Interval = Properties.Settings.Default.Refresh * 60000;
            AutoRefreshTimer.Tick += _autoRefreshTimer_Tick;
            AutoRefreshTimer.Start();

            // Runs after ApplyLanguage, so this is the Text the control keeps.
            Text = "Financial News Reader";
        }

        /// <summary>
        /// Assigns fixed captions to the toolbar, menus and grid headers; none of these texts come
        /// from _locRm.
        /// </summary>
        private void ApplyLanguage()
        {
            cmdSettings.Text = "Settings";
            lblSearch.Text = "Search";
            cmdSearch.Text = "Search";
            cmdFilter.Text = "Filter";
            cmdRefresh.Text = "Refresh";

            mnuUnDelete.Text = "UnDelete";
            mnuSearchResultsFilter.Text = "SearchResults";
            mnuNoFilterFilter.Text = "NoFilter";
            mnuUnreadFilter.Text = "Unread";
            mnuReadFilter.Text = "Read";
            mnuFavoriteFilter.Text = "Favorite";
            mnuDeletedFilter.Text = "Deleted";
            mnuMarkRead.Text = "MarkRead";
            mnuMarkUnread.Text = "MarkUnread";
            mnuDeleteStory.Text = "DeleteStory";
            mnuViewFullStory.Text = "ViewFullStory";
            mnuCopyStory.Text = "CopyStory";
            mnuToggleFavorite.Text = "ToggleFavorite";

            this.radGrdNews.Columns[1].HeaderText = "Title";
            this.radGrdNews.Columns[2].HeaderText = "Date";

            this.Text = "RSSReader";
        }

        /// <summary>
        /// Calls UpdateNews directly on the UI thread, then starts UpdateNewsThread, which runs
        /// another update in the background and then re-enables the controls and clears the wait
        /// cursor.
        /// </summary>
        void _autoRefreshTimer_Tick(object sender, EventArgs e)
        {
            UpdateNews();
            WaitCursor(true);
            ThreadManager.Manager.StartNewBackgroundThread(UpdateNewsThread);
        }

        void _markAsReadTimer_Tick(object sender, EventArgs e)
        {
            // Guards against an empty grid, no selection or an empty filtered list before indexing
            // _newsFiltered with the selected row.
            if (this.radGrdNews.Rows.Count > 0 && this.radGrdNews.SelectedRows.Count > 0 && _newsFiltered.Count > 0)
            {
                if (_newsFiltered[this.radGrdNews.SelectedRows[0].Index].EventId == _markAsReadId)
                {
                    // Changes the shared NewsEvent object, so the master entry in _news is marked
                    // read as well; InvalidateRow makes CellValueNeeded redraw the row with the
                    // gray icon and regular font.
                    _newsFiltered[this.radGrdNews.SelectedRows[0].Index].IsRead = true;
                    this.radGrdNews.SelectedRows[0].InvalidateRow();
                }
            }
            // Stops on every tick, whether or not anything was marked, so each selection yields at
            // most one mark.
            _markAsReadTimer.Stop();
        }

        /// <summary>
        /// First-load routine run through ThreadManager from NewsReader_Load. LoadNews must come
        /// before UpdateNews so the merge skips stories already saved, and those saved entries keep
        /// their read, favorite and deleted flags; all UI work is sent through Invoke.
        /// </summary>
        private void InitializeNews()
        {
            if (GInstance != null && !GInstance.IsDisposed)
            {
                GInstance.Invoke(new MethodInvoker(() => EnableControls(false)));
                GInstance.Invoke(new MethodInvoker(() => lblStory.Text = "Loading"));
            }

            LoadNews("news.xml");

            UpdateNews();

            // The control may have been closed while the feeds were downloading, and Invoke on a
            // disposed control would fail.
            if (this.IsDisposed || GInstance == null || GInstance.IsDisposed)
                return;

            GInstance.Invoke(new MethodInvoker(() => this.radGrdNews.Update()));
            GInstance.Invoke(new MethodInvoker(() => EnableControls(true)));
            GInstance.Invoke(new MethodInvoker(() => lblStory.Text = ""));
            GInstance.Invoke(new MethodInvoker(() => WaitCursor(false)));
        }

        /// <summary>
        /// Rebuilds the feed list from the ActiveFeeds setting, one URL per line; e.g. "a
        /// \r\nb\n\n" loses its spaces and splits into ["a", "b"], with blank lines dropped. Spaces
        /// are removed anywhere in a line, not just at its ends.
        /// </summary>
        public void ReloadFeeds()
        {
            _feeds.Clear();
            _history = Properties.Settings.Default.History;
            String s = Properties.Settings.Default.ActiveFeeds;
            s = s.Replace(" ", "");
            _feeds = s.Split(new[] { "\n", "\r\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        private void ApplyFilter(FilterType filter = FilterType.Visible)
        {
            _currentFilter = filter;
            // Both context menus are cleared here; SelectionChanged assigns them again once a row
            // is selected.
            lblStory.ContextMenuStrip = this.radGrdNews.ContextMenuStrip = null;

            var filteredEvents = new List<NewsEvent>();

            switch (filter)
            {
                case FilterType.Read:
                    // Every filter except Deleted and SearchResults excludes hidden stories;
                    // Deleted shows only hidden ones, and SearchResults shows matches whether or
                    // not they are hidden.
                    filteredEvents = _news.Where(f => f.IsRead && f.IsVisible).ToList();
                    break;
                case FilterType.Unread:
                    filteredEvents = _news.Where(f => !f.IsRead && f.IsVisible).ToList();
                    break;
                case FilterType.Favorite:
                    filteredEvents = _news.Where(f => f.IsFavourite && f.IsVisible).ToList();
                    break;
                case FilterType.Visible:
                    filteredEvents = _news.Where(f => f.IsVisible).ToList();
                    break;
                case FilterType.Deleted:
                    filteredEvents = _news.Where(f => !f.IsVisible).ToList();
                    break;
                case FilterType.SearchResults:
                    filteredEvents = _news.Where(f => f.IsSearchResult).ToList();
                    break;
            }

            try
            {
                // Swapped in before the row count changes, so any CellValueNeeded call raised by
                // the resize already reads the new list.
                _newsFiltered = filteredEvents;

                RadScrollBarElement scrollbar = radGrdNews.TableElement.VScrollBar;

                // The scroll position is read before the row count is reset, which would move it,
                // and is restored clamped to the new range afterwards.
                int scrollBarPersistedValue = scrollbar.Value;

                // Dropping to zero before setting the real count makes the virtual grid discard
                // its rows and ask CellValueNeeded for every visible cell again.
                this.radGrdNews.RowCount = 0;
                this.radGrdNews.RowCount = filteredEvents.Count;

                this.radGrdNews.Invalidate();

                this.radGrdNews.TableElement.Update(GridUINotifyAction.ScrollRangeChanged);
                this.radGrdNews.TableElement.Update(GridUINotifyAction.DataChanged);
                this.radGrdNews.TableElement.RowScroller.UpdateScrollRange();

                //fix for ScrollToRow breaking scrollbar value
                radGrdNews.TableElement.VScrollBar.Value = ClampValue(scrollBarPersistedValue, scrollbar.Minimum, scrollbar.Maximum - scrollbar.LargeChange + 1);
            }
            catch (Exception err)
            {

            }
        }

        /// <summary>
        /// Limits value to [minimum, maximum], except that a maximum of 0 or less imposes no upper
        /// limit. ApplyFilter passes Maximum − LargeChange + 1, the last position that still shows
        /// a full page; e.g. Maximum 1000 and LargeChange 200 give 801, so a saved value of 950
        /// becomes 801.
        /// </summary>
        private int ClampValue(int value, int minimum, int maximum)
        {
            if (value < minimum)
                return minimum;
            if (maximum > 0 && value > maximum)
                return maximum;

            return value;
        }

        /// <summary>
        /// Downloads one feed and turns its items into NewsEvent objects. A failure in a single
        /// item skips only that item, while a failure of the request or the parse writes a line to
        /// the ErrorLog setting and returns whatever was gathered, which is usually nothing.
        /// </summary>
        private List<NewsEvent> RssFeedToNewsEvents(String url)
        {
            List<NewsEvent> res = new List<NewsEvent>();
            try
            {
                var req = (HttpWebRequest)WebRequest.Create(url);
                // The request times out after two seconds, and a null Proxy makes it go out
                // directly instead of through the system proxy.
                req.Timeout = 2000;
                req.UserAgent = "RSSReader/1.0 (info@newsreader.example http://www.newsreader.example/)";
                req.Proxy = null;

                using (var response = (HttpWebResponse)req.GetResponse())
                using (var stream = response.GetResponseStream())
                using (XmlReader reader = new ExtXmlReader(stream))
                {
                    // SyndicationFeed.Load accepts both RSS 2.0 and Atom 1.0 feeds.
                    var feed = SyndicationFeed.Load(reader);
                    foreach (SyndicationItem item in feed.Items)
                    {
                        try
                        {
                            NewsEvent i = new NewsEvent();
                            // An item with no title or summary throws a NullReferenceException
                            // here, which the per-item catch turns into skipping that item.
                            i.Title = RemoveHTML(item.Title.Text);
                            i.Description = RemoveHTML(item.Summary.Text);
                            i.Link = item.Links.Count > 0 ? item.Links[0].Uri.ToString() : "";
                            // An item without an update time yields DateTime.MinValue here, so its
                            // publish date is used instead.
                            i.DateTime = item.LastUpdatedTime.DateTime;
                            if (i.DateTime == null || i.DateTime == DateTime.MinValue)
                                i.DateTime = item.PublishDate.DateTime;
                            i.EventId = i.GetFullId();

                            // Only items with a title longer than 5 characters, a description
                            // longer than 10 and a date within the last year are kept.
                            if (i.Title.Length > 5 && i.Description.Length > 10 && i.DateTime > DateTime.Now.AddYears(-1))
                                res.Add(i);
                        }
                        catch
                        {
                            
                        }
                    }
                }
            }
            catch
            {
                Properties.Settings.Default.ErrorLog += _locRm.GetString("CouldNotRead") + " " + url + "\r\n";
                Properties.Settings.Default.Save();
            }
            return res;
        }

        /// <summary>
        /// Fetches every feed in turn and merges new stories into _news, drops those older than the
        /// history window, sorts newest first and reapplies the current filter on the UI thread. It
        /// runs both on background threads and on the UI thread.
        /// </summary>
        private void UpdateNews()
        {
            if (this.Disposing || this.IsDisposed)
            {
                return;
            }

            if (GInstance != null && !GInstance.IsDisposed)
            {
                GInstance.Invoke(new MethodInvoker(() => lblStory.Text = "Loading"));
            }

            lock (_newsLock)
            {
                ReloadFeeds();

                foreach (String feed in _feeds)
                {
                    List<NewsEvent> feeds;

                    try
                    {
                        feeds = RssFeedToNewsEvents(feed);
                    }
                    catch
                    {
                        continue;
                    }

                    if (feeds == null || feeds.Count == 0)
                        continue;

                    // Stories are matched by EventId, so an item already in _news is skipped and
                    // keeps its flags. Because Where runs lazily, each item is checked against
                    // _news after earlier items of the same feed were added, so a duplicate within
                    // one feed is also added only once.
                    foreach (var newsEvent in feeds.Where(item => _news.Find(x => x.EventId == item.EventId) == null))
                    {
                        if (newsEvent.DateTime != null && !String.IsNullOrWhiteSpace(newsEvent.Title))
                            _news.Add(newsEvent);
                    }
                }

                // E.g. with _history = 7 every story dated more than seven days before now is
                // removed, including favorites.
                RemoveOldNews(DateTime.Now.AddDays(-1 * _history));

                // Newest first; ApplyFilter keeps this order, so the grid lists the latest stories
                // at the top.
                _news = _news.OrderByDescending(x => x.DateTime).ToList();
            }

            if (this.IsDisposed)
                return;

            if (GInstance != null && !GInstance.IsDisposed)
            {
                // ApplyFilter changes grid state, so it runs on the UI thread.
                GInstance.Invoke(new MethodInvoker(() => ApplyFilter(_currentFilter)));
            }

            if (GInstance != null && !GInstance.IsDisposed)
            {
                GInstance.Invoke(new MethodInvoker(() => lblStory.Text = ""));
            }
        }

        /// <summary>
        /// Writes the whole master list, hidden stories included, as XML; any error is swallowed,
        /// so a failed save leaves the previous file, or none.
        /// </summary>
        private void SaveNews(string fileName)
        {
            try
            {
                var serializer = new XmlSerializer(typeof(List<NewsEvent>));
                using (StreamWriter sw = new StreamWriter(fileName))
                {
                    serializer.Serialize(sw, _news);
                    sw.Close();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Replaces _news with the saved list, keeping only entries with a non-blank title. A
        /// missing or unreadable file leaves n null, so _news becomes empty rather than keeping its
        /// old contents.
        /// </summary>
        private void LoadNews(string fileName)
        {
            try
            {
                List<NewsEvent> n = null;
                try
                {
                    var serializer = new XmlSerializer(typeof(List<NewsEvent>));
                    using (FileStream sr = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        n = (List<NewsEvent>)serializer.Deserialize(sr);
                        sr.Close();
                    }
                }
                catch (Exception)
                {
                    
                }

                lock (_news)
                {
                    _news = new List<NewsEvent>();

                    if (n != null)
                    {
                        foreach (var newsEvent in n)
                        {
                            if (newsEvent.DateTime != null && !String.IsNullOrWhiteSpace(newsEvent.Title))
                            {
                                _news.Add(newsEvent);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                
            }
        }

        private void listView1_Click(object sender, EventArgs e)
        {
            DoSelect();
        }

        /// <summary>
        /// Shows the selected story's description, arms the mark-as-read timer with its id and
        /// restarts the auto-refresh countdown. The index checks cover a selection that points past
        /// a filtered list that has just shrunk.
        /// </summary>
        private void DoSelect()
        {
            _markAsReadTimer.Stop();

            if (this.radGrdNews.SelectedRows.Count > 0 && _newsFiltered.Count > 0 && _newsFiltered.Count> this.radGrdNews.SelectedRows[0].Index && this.radGrdNews.SelectedRows[0].Index >= 0)
            {
                lblStory.Text = _newsFiltered[this.radGrdNews.SelectedRows[0].Index].Description;
                _markAsReadId = _newsFiltered[this.radGrdNews.SelectedRows[0].Index].EventId;
                _markAsReadTimer.Start();

                AutoRefreshTimer.Stop();
                AutoRefreshTimer.Start();
            }
        }

        private void listView1_KeyUp(object sender, KeyEventArgs e)
        {
            DoSelect();
        }

        /// <summary>
        /// Delete hides the selected stories except in the Deleted view, Enter opens the link of
        /// every selected story, and Ctrl+A selects every row.
        /// </summary>
        private void radGrdNews_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && _currentFilter != FilterType.Deleted)
            {
                DoDelete();
                e.Handled = true;
                return;
            }

            if (e.KeyCode == Keys.Return)
            {
                for (int i = 0; i < this.radGrdNews.SelectedRows.Count; i++)
                {
                    OpenLink(_newsFiltered[this.radGrdNews.SelectedRows[i].Index].Link);
                }
                e.Handled = true;
                return;
            }

            if (e.KeyCode == Keys.A && e.Control)
            {
                for (int i = 0; i < this.radGrdNews.Rows.Count; i++)
                {
                    this.radGrdNews.Rows[i].IsSelected = true;
                }
            }
        }

        /// <summary>
        /// In the Deleted view both the grid and the story label get the menu that only offers
        /// Un-delete; other views get the full story menu, and with nothing selected neither has a
        /// menu.
        /// </summary>
        private void radGrdNews_SelectionChanged(object sender, EventArgs e)
        {
            this.radGrdNews.ContextMenuStrip = null;
            lblStory.ContextMenuStrip = null;

            if (this.radGrdNews.SelectedRows.Count > 0 && this.radGrdNews.SelectedRows[0].Index >= 0)
            {
                if (_currentFilter == FilterType.Deleted)
                {
                    this.radGrdNews.ContextMenuStrip = this.contextMenuStrip3;
                    lblStory.ContextMenuStrip = contextMenuStrip3;
                }
                else
                {
                    this.radGrdNews.ContextMenuStrip = this.contextMenuStrip1;
                    lblStory.ContextMenuStrip = contextMenuStrip1;
                }
            }
        }

        /// <summary>
        /// Supplies the value for each virtual-mode cell from _newsFiltered. The icon follows a
        /// priority: hidden shows Delete, then favorite shows Favorite, otherwise gray for read and
        /// green for unread, and only that last case also sets the bold or regular font. Search
        /// matches get black text on an orange fill in the title and date cells.
        /// </summary>
        private void radGrdNews_CellValueNeeded(object sender, GridViewCellValueEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= _newsFiltered.Count)
                return;

            NewsEvent newsEvent_ = _newsFiltered[e.RowIndex];

            if (e.Column == colIcon)
            {
                if (!newsEvent_.IsVisible)
                {
                    e.Value = Properties.Resources.Delete;
                }
                else
                {
                    if (newsEvent_.IsFavourite)
                    {
                        e.Value = Properties.Resources.Favorite;
                    }
                    else
                    {
                        e.Value = newsEvent_.IsRead ? Properties.Resources.Gray : Properties.Resources.Green;
                        this.radGrdNews.Rows[e.RowIndex].Cells[colNews.Index].Style.Font = newsEvent_.IsRead ? new Font("Tahoma", 9.75F, FontStyle.Regular) : new Font("Tahoma", 9.75F, FontStyle.Bold);
                        this.radGrdNews.Rows[e.RowIndex].Cells[colDate.Index].Style.Font = newsEvent_.IsRead ? new Font("Tahoma", 9.75F, FontStyle.Regular) : new Font("Tahoma", 9.75F, FontStyle.Bold);
                        this.radGrdNews.Rows[e.RowIndex].Cells[colNews.Index].Style.ForeColor = Color.White;
                        this.radGrdNews.Rows[e.RowIndex].Cells[colDate.Index].Style.ForeColor = Color.White;
                    }
                }
            }
            if (e.Column == colNews)
            {
                // Search results get their own cell style, set only while IsSearchResult is true.
                e.Value = _newsFiltered[e.RowIndex].Title;
                if (newsEvent_.IsSearchResult)
                {
                    this.radGrdNews.Rows[e.RowIndex].Cells[colNews.Index].Style.ForeColor = Color.Black;
                    this.radGrdNews.Rows[e.RowIndex].Cells[colNews.Index].Style.BackColor = Color.FromArgb(241,89,35);
                    this.radGrdNews.Rows[e.RowIndex].Cells[colNews.Index].Style.CustomizeFill = true;

                    this.radGrdNews.Rows[e.RowIndex].Cells[colDate.Index].Style.ForeColor = Color.Black;
                    this.radGrdNews.Rows[e.RowIndex].Cells[colDate.Index].Style.BackColor = Color.FromArgb(241, 89, 35);
                    this.radGrdNews.Rows[e.RowIndex].Cells[colDate.Index].Style.CustomizeFill = true;

                }
            }
            else if (e.Column == colDate)
            {
                // The raw DateTime is handed to the grid, which formats it for display.
                e.Value = _newsFiltered[e.RowIndex].DateTime;
            }
        }

        private void objectListView_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            if (_newsFiltered.Count <= e.ItemIndex)
                this.radGrdNews.RowCount = _newsFiltered.Count;

            NewsEvent newsEvent_ = _newsFiltered[e.ItemIndex];

            e.Item = new ListViewItem("");
            e.Item.Font = newsEvent_.IsRead ? new Font("Tahoma", 9.75F, FontStyle.Regular) : new Font("Tahoma", 9.75F, FontStyle.Bold);
            if (!newsEvent_.IsVisible)
            {
                e.Item.ImageIndex = 3;
            }
            else
            {
                if (newsEvent_.IsFavourite)
                {
                    e.Item.ImageIndex = 2;
                }
                else
                {
                    e.Item.ImageIndex = newsEvent_.IsRead ? 0 : 1;
                }
            }

            e.Item.SubItems.Add(newsEvent_.Title);
            if (newsEvent_.DateTime != null)
                e.Item.SubItems.Add(newsEvent_.DateTime.ToString("dd MMM HH:mm"));
            else
                e.Item.SubItems.Add(DateTime.MinValue.ToString("dd MMM HH:mm"));

            if (newsEvent_.IsSearchResult)
            {
                e.Item.ForeColor = Color.Black;
                e.Item.BackColor = Color.FromArgb(241, 89, 35);
            }
        }

        /// <summary>
        /// Only the first selected row's link is opened; Enter opens the links of all selected
        /// rows.
        /// </summary>
        private void radGrdNews_DoubleClick(object sender, EventArgs e)
        {
            if (this.radGrdNews.SelectedRows.Count > 0)
            {
                OpenLink(_newsFiltered[this.radGrdNews.SelectedRows[0].Index].Link);
            }
        }

        /// <summary>
        /// Only absolute http or https addresses are passed on, so an empty link, a relative path
        /// or any other scheme is silently ignored.
        /// </summary>
        private void OpenLink(string link)
        {
            Uri uri;
            if (Uri.TryCreate(link, UriKind.Absolute, out uri) &&
                (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                Help.ShowHelp(this, uri.AbsoluteUri);
            }
        }

        /// <summary>
        /// Background body of a refresh: it runs UpdateNews, then re-enables the controls and
        /// clears the wait cursor that cmdRefresh_MouseUp or the auto-refresh tick turned on.
        /// </summary>
        private void UpdateNewsThread()
        {
            Application.DoEvents();
            UpdateNews();

            if (this.IsDisposed)
                return;

            if (GInstance != null && !GInstance.IsDisposed)
            {
                GInstance.Invoke(new MethodInvoker(() => EnableControls(true)));
                GInstance.Invoke(new MethodInvoker(() => WaitCursor(false)));
            }
        }

        /// <summary>
        /// Only direct children are changed; here that is the split container, so the grid, toolbar
        /// and story label are all disabled along with it.
        /// </summary>
        public void EnableControls(bool enable)
        {
            foreach (Control c in Controls)
            {
                c.Enabled = enable;
            }
        }

        /// <summary>
        /// Application.UseWaitCursor applies to every open form, not only to this control.
        /// </summary>
        public void WaitCursor(bool use)
        {
            Application.UseWaitCursor = use;
        }

        /// <summary>
        /// Flattens a feed's HTML to plain text: it removes line breaks and asterisks, decodes
        /// three entities, then drops everything from each '&lt;' up to the next '&gt;'. E.g.
        /// "&lt;b&gt;A&amp;amp;B&lt;/b&gt;\n" becomes "&lt;b&gt;A&amp;B&lt;/b&gt;" and then
        /// "A&amp;B". A stray '&gt;' is dropped, an unclosed '&lt;' removes the rest of the text,
        /// and a null source throws.
        /// </summary>
        public static string RemoveHTML(string source)
        {
            source = source.Replace("\r\n", "").Replace("\n", "");
            source = source.Replace("*", "");
            source = source.Replace("&nbsp;", " ");
            source = source.Replace("&amp;", "&");
            source = source.Replace("&copy;", "(c)");
            source = source.Trim();

            // The result can never be longer than the input, so a buffer the size of the input is
            // enough.
            char[] array = new char[source.Length];
            int arrayIndex = 0;
            bool inside = false;

            for (int i = 0; i < source.Length; i++)
            {
                char let = source[i];
                if (let == '<')
                {
                    inside = true;
                    continue;
                }
                if (let == '>')
                {
                    inside = false;
                    continue;
                }
                if (!inside)
                {
                    array[arrayIndex] = let;
                    arrayIndex++;
                }
            }
            return new string(array, 0, arrayIndex);
        }

        /// <summary>
        /// Stepping i back after RemoveAt makes the loop check the element that moved into slot i;
        /// without it, two old stories next to each other would leave the second in place.
        /// </summary>
        private void RemoveOldNews(DateTime olderThan)
        {
            for (int i = 0; i < _news.Count; i++)
            {
                if (_news[i].DateTime < olderThan)
                {
                    _news.RemoveAt(i);
                    i--;
                }
            }
        }

        /// <summary>
        /// Looks up the master entry by EventId; First throws InvalidOperationException when no
        /// entry in _news has that id.
        /// </summary>
        private NewsEvent GetMasterNewsEvent(NewsEvent ev)
        {
            return _news.First(f => f.EventId == ev.EventId);
        }

        /// <summary>
        /// Clears and sets IsSearchResult only on the stories in the current view, so stories
        /// outside it keep any earlier mark. The match ignores case and checks title and
        /// description; empty text matches every story. The lazy query runs again for the returned
        /// count.
        /// </summary>
        private int DoSearch(String text)
        {
            foreach (NewsEvent newsEvent in _newsFiltered)
            {
                newsEvent.IsSearchResult = false;
            } 

            var list = _newsFiltered.Where(x => x.Title.ToLower().Contains(text.ToLower()) || x.Description.ToLower().Contains(text.ToLower()));
            foreach (NewsEvent newsEvent in list)
            {
                newsEvent.IsSearchResult = true;
            }

            this.radGrdNews.Invalidate();

            return list.ToList().Count;
        }

        /// <summary>
        /// Hides every selected story, then always switches to the Visible view, whatever filter
        /// was active before.
        /// </summary>
        private void DoDelete()
        {
            for (int i = 0; i < this.radGrdNews.SelectedRows.Count; i++)
            {
                GetMasterNewsEvent(_newsFiltered[this.radGrdNews.SelectedRows[i].Index]).IsVisible = false;
            }

            ApplyFilter(FilterType.Visible);
        }

        /// <summary>
        /// Stores the splitter as a fraction of height, the reverse of the calculation in
        /// NewsReader_Load; e.g. 241 / 302 ≈ 0.798. The list is saved to news.xml as well.
        /// </summary>
        public void SaveSettings()
        {
            Properties.Settings.Default.Splitter = (double)this.splitContainer1.SplitterDistance / (double)this.Height;
            Properties.Settings.Default.Save();
            SaveNews("news.xml");
        }

        /// <summary>
        /// Each selected story's favorite flag is flipped on its own, so a mixed selection swaps
        /// its favorites and non-favorites; only the first selected row is redrawn here.
        /// </summary>
        private void addToFavoritesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.radGrdNews.SelectedRows.Count; i++)
            {
                var newsEvent = GetMasterNewsEvent(_newsFiltered[this.radGrdNews.SelectedRows[i].Index]);
                newsEvent.IsFavourite = !newsEvent.IsFavourite;
            }

            this.radGrdNews.SelectedRows[0].InvalidateRow();
        }

        private void markAsUnreadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Stopping the timer first keeps a pending one-second mark from making the selected
            // story read again right after this change.
            _markAsReadTimer.Stop();

            for (int i = 0; i < this.radGrdNews.SelectedRows.Count; i++)
            {
                    GetMasterNewsEvent(_newsFiltered[this.radGrdNews.SelectedRows[i].Index]).IsRead = false;
            }           
            this.radGrdNews.SelectedRows[0].InvalidateRow();
        }

        private void markAsReadToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.radGrdNews.SelectedRows.Count; i++)
            {
                GetMasterNewsEvent(_newsFiltered[this.radGrdNews.SelectedRows[i].Index]).IsRead = true;
            }
            this.radGrdNews.SelectedRows[0].InvalidateRow();
        }

        private void viewFullStoryToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.radGrdNews.SelectedRows.Count; i++)
            {
                OpenLink(_newsFiltered[this.radGrdNews.SelectedRows[i].Index].Link);
            }
        }

        /// <summary>
        /// Shows the match count in the story label; the highlights appear through CellValueNeeded
        /// after DoSearch invalidates the grid.
        /// </summary>
        private void cmdSearch_Click(object sender, EventArgs e)
        {
            int count = DoSearch(txtSearch.Text);
            lblStory.Text = count.ToString() + " " + _locRm.GetString("SearchResultsFound");
        }

        private void cmdSettings_Click(object sender, EventArgs e)
        {
            frmNewsSettings s = new frmNewsSettings();
            s.ShowDialog(this);
        }

        /// <summary>
        /// Turns on the wait cursor and disables the controls, then hands the fetch to
        /// UpdateNewsThread, which enables everything again when it finishes. The BackColor reset
        /// and the Enabled toggle put the button back to its normal look.
        /// </summary>
        private void cmdRefresh_MouseUp(object sender, MouseEventArgs e)
        {
            WaitCursor(true);
            EnableControls(false);

            cmdRefresh.BackColor = System.Drawing.Color.FromKnownColor(KnownColor.Control);
            cmdRefresh.Enabled = false;
            cmdRefresh.Enabled = true;

            ThreadManager.Manager.StartNewBackgroundThread(UpdateNewsThread);
        }

        /// <summary>
        /// Builds "date: title" plus the link for each selected story. Every 5 seconds of copying
        /// it asks whether to go on, and No returns without touching the clipboard. A "---" line
        /// follows each story when the first selected row's index is above 1.
        /// </summary>
        private void copyStoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var time = DateTime.Now;    
            var data = "";

            for (int i = 0; i < this.radGrdNews.SelectedRows.Count; i++)
            {
                if ((DateTime.Now - time).TotalSeconds >= 5)
                {
                    DialogResult result = RadMessageBox.Show(_locRm.GetString("CopyProcess"), "Process", MessageBoxButtons.YesNo, RadMessageIcon.Question);
                    Application.DoEvents();
                    if (result == DialogResult.No)
                        return;
                    time = DateTime.Now;
                }
                var gg = GetMasterNewsEvent(_newsFiltered[this.radGrdNews.SelectedRows[i].Index]);
                data += gg.DateTime.ToString() + ": " + gg.Title + "\r\n" + gg.Link + "\r\n";

                if (this.radGrdNews.SelectedRows[0].Index > 1)
                {
                    data += "---\r\n";
                }
            }

            Clipboard.Clear();
            Clipboard.SetText(data);
        }

        private void deletedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ApplyFilter(FilterType.Deleted);
        }

        private void allToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ApplyFilter(FilterType.Visible);
        }

        private void unreadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ApplyFilter(FilterType.Unread);
        }

        private void readToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ApplyFilter(FilterType.Read);
        }

        private void favoriteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ApplyFilter(FilterType.Favorite);
        }

        private void onlyUndeletedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ApplyFilter(FilterType.Visible);
        }

        /// <summary>
        /// Enter in the search box runs the same search as the search button; Handled keeps the key
        /// from being processed further by the text box.
        /// </summary>
        private void txtSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                int count = DoSearch(txtSearch.Text);
                lblStory.Text = count.ToString() + " " + _locRm.GetString("SearchResultsFound");
                e.Handled = true;
            }
        }

        /// <summary>
        /// Makes the selected stories visible again and rebuilds the Deleted view, so the restored
        /// stories disappear from it.
        /// </summary>
        private void undeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.radGrdNews.SelectedRows.Count; i++)
            {
                GetMasterNewsEvent(_newsFiltered[this.radGrdNews.SelectedRows[i].Index]).IsVisible = true;
            }

            ApplyFilter(FilterType.Deleted);
        }

        private void searchResultsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ApplyFilter(FilterType.SearchResults);
        }

        private void deleteStoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DoDelete();
        }
    }
}
