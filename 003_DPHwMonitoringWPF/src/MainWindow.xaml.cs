/*
 * Shows monitored probes in a DataGrid and refreshes them every 1.5 s on the UI thread, filtering
 * rows by validity, by user selection and by name text. Filter and window state are restored from
 * Settings on load and written back on close, and filters can also be saved to and loaded from
 * FilterConfig files through a menu. On load, a fixed set of setting probes is registered,
 * including a chain of eight dynamic probes where each one is indexed by the value of the one
 * before it. When a parent PID is passed as the first command-line argument, two buttons send
 * Ctrl+Shift key strokes to that process's main window.
 */
using System.CodeDom;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using WindowsInput;

namespace DPHwMonitoringWPF
{
	/// <summary>
	/// Interaction logic for MainWindow.xaml
	/// </summary>
	public partial class MainWindow : Window
	{
		/// <summary>
		/// Used by SendKeys to bring the parent process's window to the front before key strokes
		/// are injected, and again to give focus back to this window.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		private static extern bool SetForegroundWindow(IntPtr hWnd);
		private readonly DispatcherTimer _timer = new();
		private readonly ProbeManager _probeManager = new();
		private readonly InputSimulator _simulator = new();

		/// <summary>
		/// Stopwatch timestamps of the previous and current tick. Both are zero until the first
		/// tick, which DoRefresh uses to show the nominal interval instead of a measured one.
		/// </summary>
		long _realPeriodT0;
		long _realPeriodT1;

		/// <summary>
		/// PID of the process that receives key strokes. It stays -1 when no argument is given or
		/// it does not parse, which disables both perf buttons and turns SendKeys into a no-op.
		/// </summary>
		private int _parentPid = -1;
			
		public MainWindow()
		{
			InitializeComponent();

			// Index 0 holds the executable path, so args[1] is the first user argument.
			string[] args = System.Environment.GetCommandLineArgs();
			if (args.Length >= 2)
			{
				if (!Int32.TryParse(args[1], out _parentPid))
					_parentPid = -1;
			}

			if (_parentPid == -1)
			{
				btnFullPerf.IsEnabled = false;
				btnNormalPerf.IsEnabled = false;
			}

			// DispatcherTimer raises Tick on the UI thread, so DoRefresh can touch controls
			// without marshalling.
			_timer.Interval = TimeSpan.FromMilliseconds(1500);
			_timer.Tick += (sender, args) => DoRefresh();
			_timer.Start();
		}

		/// <summary>
		/// The label shows the measured time between ticks, then in brackets the time spent
		/// updating probes and refiltering. For example, ticks 1.52 s apart with a 3.4 ms update
		/// show "1520.00 [3.40] ms".
		/// </summary>
		private void DoRefresh()
		{
			// measure refresh period
			double realPeriod = _timer.Interval.TotalMilliseconds;
			// On the first tick only T1 is stamped and the nominal 1500 ms is kept. Later ticks
			// shift T1 into T0 and turn the tick difference into milliseconds by dividing by
			// Stopwatch.Frequency.
			if (_realPeriodT0 == _realPeriodT1 && _realPeriodT0 == 0)
			{
				_realPeriodT1 = Stopwatch.GetTimestamp();
			}
			else
			{
				_realPeriodT0 = _realPeriodT1;
				_realPeriodT1 = Stopwatch.GetTimestamp();
				realPeriod = ((double)(_realPeriodT1 - _realPeriodT0) / (double)Stopwatch.Frequency) * 1000.0;
			}

			// measure refresh duration
			long timeBefore = Stopwatch.GetTimestamp();
			UpdateProbes();
			// Validity can change with each new value, so the view is refiltered only when the
			// valid-probe filter is active.
			if (btnValidProbes.IsChecked)
			{
				UpdateFilter(); // refresh view depending new after probes are updated
			}
			double duration = ((double)(Stopwatch.GetTimestamp() - timeBefore) / (double)Stopwatch.Frequency) * 1000.0;
			
			lblPeriod.Content = $"{realPeriod:F2} [{duration:F2}] ms";
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			Icon = new BitmapImage(new Uri("pack://application:,,,/main.ico"));

			// UserFilter is attached to the default view of this same collection, so every later
			// UpdateFilter call re-runs it on all rows.
			dataGrid.ItemsSource = _probeManager.GetProbes();
			initializeProbesSetting();

			// Set up filtering
			CollectionViewSource.GetDefaultView(dataGrid.ItemsSource).Filter = UserFilter;

			// Restore previous state
			Settings settings = DPHwMonitoringWPF.Settings.Default;
			// A width of 0 means no stored window bounds, so Upgrade is tried before the values
			// are read.
			if (settings.MainWidth == 0)
			{
				settings.Upgrade();
			}
			if (settings.MainWidth != 0 && settings.MainHeight != 0)
			{
				if (Enum.TryParse(WindowState.GetType(), settings.MainState, true, out object? state))
				{
					WindowState = (WindowState)state;
				}
				// Very quick fix to make Normalized state work...
				WindowState = WindowState.Normal;
				if (WindowState == WindowState.Minimized)
				{
					WindowState = WindowState.Normal;
				}
				// Stored bounds are applied in Normal state, then EnsureWindowIsVisible is called
				// with the window.
				Left = settings.MainLeft;
				Top = settings.MainTop;
				Width = settings.MainWidth;
				Height = settings.MainHeight;
				Screen.EnsureWindowIsVisible(this);
			}
			btnValidProbes.IsChecked = settings.FilterValidProbe;
			txtFilter.Text = settings.FilterText;
			btnSelectFilter.IsChecked = settings.FilterSelectionEnabled;
			// The stored selection is a single encoded string. It is turned back into probe names
			// so that matching probes get Selected again before the first refiltering.
			_probeManager.ReinitializeSelection(FilterConfig.ConvertToProbeNames(settings.FilterSelectionProbes));
			UpdateFilter();
			btnTopMost.IsChecked = settings.MainTopMost;
			UpdateLoadFilterMenuItem();

			// Ctrl+C on the grid is redirected to OnCopyExecuted, so only probe values are copied.
			dataGrid.CommandBindings.Add(
				new CommandBinding(ApplicationCommands.Copy, OnCopyExecuted)
			);
		}
		/// <summary>
		/// Builds one tab-separated line from the selected probes' displayed values, in
		/// SelectedItems order, with commas turned into dots. For example, values "1,50" and 3 give
		/// "1.50\t3\t", with a trailing tab. A null value leaves an empty field, and nothing is
		/// copied when no row is selected.
		/// </summary>
		private void OnCopyExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			if (dataGrid.SelectedItems.Count > 0)
			{
				StringBuilder clipboardExcelRow = new StringBuilder();
				foreach (IProbe p in dataGrid.SelectedItems)
				{
					// replace , by . to get a number well managed by excel
					clipboardExcelRow.Append(p.Value?.ToString()?.Replace(',', '.') + "\t");
				}
				Clipboard.SetText(clipboardExcelRow.ToString());
			}
		}
		/// <summary>
		/// Hides a probe if the valid filter is on and the probe is invalid, or if the selection
		/// filter is on and the probe is unselected. Otherwise the probe is shown when the text is
		/// empty or its name contains the text, ignoring case.
		/// </summary>
		private bool UserFilter(object obj)
		{
			IProbe probe = (IProbe)obj;
			string filter = txtFilter.Text;
			if (btnValidProbes.IsChecked && !probe.Valid)
			{
				return false;
			}
			if (btnSelectFilter.IsChecked && !probe.Selected)
			{
				return false;
			}
			return string.IsNullOrEmpty(filter) || probe.Name.Contains(filter, StringComparison.CurrentCultureIgnoreCase);
		}

		private void UpdateProbes()
		{
			_probeManager.UpdateProbes();
			if (_probeManager.IsRecordingEnabled())
			{
				ledRecording.State = LedControl.LedState.On;
				lblRecording.Content = "Recording enabled";
			}
			else
			{
				ledRecording.State = LedControl.LedState.Off;
				lblRecording.Content = "Recording disabled";
			}
		}

		private void txtFilter_TextChanged(object sender, TextChangedEventArgs e)
		{
			UpdateFilter();
		}

		private void UpdateFilter()
		{
			CollectionViewSource.GetDefaultView(dataGrid.ItemsSource).Refresh();
		}

		private void btnValidProbes_CheckedChanged(object sender, EventArgs e)
		{
			UpdateFilter();
		}

		private void btnTopMost_CheckedChanged(object sender, EventArgs e)
		{
			Topmost = btnTopMost.IsChecked;
		}

		private void dataGrid_AutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
		{
			switch (e.PropertyName)
			{
				case "Selected":
					// Replace default CheckBox with a custom template
					e.Column = new DataGridTemplateColumn
					{
						Header = e.Column.Header,
						CellTemplate = CreateCheckBoxTemplate(e.PropertyName)
					};
					break;

				case "Unit":
					// replace default left string alignment with a central one
					DataGridTextColumn textColumn = new()
					{
						Header = e.Column.Header,
						Binding = new Binding(e.PropertyName),
						ElementStyle = new Style(typeof(TextBlock))
						{
							Setters = { new Setter(TextBlock.TextAlignmentProperty, TextAlignment.Center) }
						}
					};
					e.Column = textColumn;
					break;
			}
		}

		/// <summary>
		/// The CheckBox's own mouse and space handling is intercepted by the two preview handlers
		/// below, which toggle the value and write it back themselves.
		/// </summary>
		private DataTemplate CreateCheckBoxTemplate(string bindingPath)
		{
			// Create a checkbox template with center alignment and custom checked callback
			FrameworkElementFactory gridFactory = new FrameworkElementFactory(typeof(Grid));

			FrameworkElementFactory checkBoxFactory = new FrameworkElementFactory(typeof(CheckBox));
			checkBoxFactory.SetBinding(ToggleButton.IsCheckedProperty, new Binding(bindingPath));
			checkBoxFactory.AddHandler(PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(CheckBox_PreviewMouseLeftButtonDown));
			checkBoxFactory.AddHandler(PreviewKeyUpEvent, new KeyEventHandler(CheckBox_PreviewKeyUp));
			gridFactory.AppendChild(checkBoxFactory);
			gridFactory.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Center);
			gridFactory.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);

			DataTemplate dataTemplate = new DataTemplate();
			dataTemplate.VisualTree = gridFactory;
			return dataTemplate;
		}

		private void CheckBox_PreviewKeyUp(object sender, KeyEventArgs e)
		{
			// Handle the space bar to toggle the IsChecked property
			if (sender is CheckBox { } checkBox && e.Key == Key.Space)
			{
				// Toggles the value and pushes it to the probe at once. Marking the event handled
				// stops the CheckBox from toggling a second time.
				checkBox.IsChecked = !checkBox.IsChecked;
				BindingExpression? bindingExpression = BindingOperations.GetBindingExpression(checkBox, ToggleButton.IsCheckedProperty);
				bindingExpression?.UpdateSource();
				e.Handled = true;
			}
		}
		/// <summary>
		/// Walks up the visual tree to the owning DataGrid to learn whether the clicked row is part
		/// of the current multi-row selection.
		/// </summary>
		private void CheckBox_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (sender is CheckBox { } checkBox)
			{
				// Find the parent DataGrid
				var parent = checkBox as DependencyObject;
				while (parent != null && !(parent is DataGrid))
				{
					parent = VisualTreeHelper.GetParent(parent);
				}

				// A null (indeterminate) state stays null; true and false are swapped.
				checkBox.IsChecked = checkBox.IsChecked == null ? null : !checkBox.IsChecked;

				if (parent is DataGrid { } dataGrid)
				{
					// test if selected row belong to the selected range
					if (dataGrid.SelectedItems.Contains(checkBox.DataContext))
					{
						// Toggle the checkbox only if there are items in selection and clicked element belong to selection
						foreach (var item in dataGrid.SelectedItems)
						{
							// Every selected probe takes the new state, and an indeterminate box
							// maps to false.
							if (checkBox.IsChecked != null)
							{
								((IProbe)item).Selected = (bool)checkBox.IsChecked;
							}
							else
							{
								((IProbe)item).Selected = false;
							}
						}
						// Selected is set directly on the probes and ProbeBase raises no change
						// notification for it, so the rows are refreshed to redraw the boxes.
						dataGrid.Items.Refresh();
					}
					else
					{
						// Update only target item
						var bindingExpression = BindingOperations.GetBindingExpression(checkBox, ToggleButton.IsCheckedProperty);
						// Outside the selection, only the clicked probe is written, through its
						// own binding.
						bindingExpression?.UpdateSource();
					}
				}

				// Optional: Prevent the default behavior of the CheckBox
				e.Handled = true;
			}
		}

		private void btnSelectFilter_CheckedChanged(object sender, EventArgs e)
		{
			UpdateFilter();
		}

		/// <summary>
		/// When the window is maximized or minimized, RestoreBounds holds its normal-size bounds.
		/// Saving those lets the next launch reopen at a normal size.
		/// </summary>
		private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			Settings settings = DPHwMonitoringWPF.Settings.Default;
			settings.MainState = WindowState.ToString();
			if (WindowState == WindowState.Normal)
			{
				settings.MainLeft = Left;
				settings.MainTop = Top;
				settings.MainWidth = Width;
				settings.MainHeight = Height;
			}
			else
			{
				settings.MainLeft = RestoreBounds.Left;
				settings.MainTop = RestoreBounds.Top;
				settings.MainWidth = RestoreBounds.Width;
				settings.MainHeight = RestoreBounds.Height;
			}
			settings.FilterValidProbe = btnValidProbes.IsChecked;
			settings.FilterText = txtFilter.Text;
			settings.FilterSelectionEnabled = btnSelectFilter.IsChecked;
			// Selected probe names are stored encoded, and Window_Loaded reads them back with
			// ConvertToProbeNames.
			settings.FilterSelectionProbes = FilterConfig.ConvertToProbeNamesEncoded(_probeManager.GetSelectedProbes());
			settings.MainTopMost = btnTopMost.IsChecked;
			settings.Save();
		}

		private void FilterSaveAs_Click(object sender, RoutedEventArgs e)
		{
			FilterConfig filterConfig = new FilterConfig
			{
				SelectionFilterEnabled = btnSelectFilter.IsChecked,
				SelectionFilterValue = FilterConfig.ConvertToProbeNamesEncoded(_probeManager.GetSelectedProbes()),
				TextFilterValue = txtFilter.Text,
				ValidProbeOnly = btnValidProbes.IsChecked
			};
			filterConfig.Save();
			// The Load menu is rebuilt so that the newly saved filter appears in it.
			UpdateLoadFilterMenuItem();
		}

		private void FilterLoad_Click(object sender, RoutedEventArgs e)
		{
			ApplyFilterConfig(FilterConfig.Load());
		}

		/// <summary>
		/// A null config resets to the defaults: valid probes only, empty text, selection filter
		/// off and all selections cleared.
		/// </summary>
		private void ApplyFilterConfig(FilterConfig? filterConfig)
		{
			if (filterConfig != null)
			{
				btnValidProbes.IsChecked = filterConfig.ValidProbeOnly;
				txtFilter.Text = filterConfig.TextFilterValue;
				btnSelectFilter.IsChecked = filterConfig.SelectionFilterEnabled;
				_probeManager.ReinitializeSelection(FilterConfig.ConvertToProbeNames(filterConfig.SelectionFilterValue));
				UpdateFilter();
			}
			else
			{
				btnValidProbes.IsChecked = true;
				txtFilter.Text = "";
				btnSelectFilter.IsChecked = false;
				_probeManager.ClearSelection();
				UpdateFilter();
			}
		}

		/// <summary>
		/// Rebuilds the Load menu from scratch: a fixed "Other filter..." entry first, then one
		/// entry per available filter, titled with the name minus its extension. Each foreach
		/// iteration has its own filter variable, so each entry's lambda loads its own file.
		/// </summary>
		private void UpdateLoadFilterMenuItem()
		{
			FilterLoad.Items.Clear();
			MenuItem otherMenuItem = new MenuItem { Header = "Other filter..." };
			otherMenuItem.Click += (o, e) =>
			{
				ApplyFilterConfig(FilterConfig.Load());
			};
			FilterLoad.Items.Add(otherMenuItem);
			var fileNames = FilterConfig.GetAvailableFilterName();
			if (fileNames != null)
			{
				foreach (var filter in fileNames)
				{
					var subMenuItem = new MenuItem { Header = filter.Name.Replace(filter.Extension,"") };
					subMenuItem.Click += (o, e) =>
					{
						ApplyFilterConfig(FilterConfig.Load(filter));
					};
					FilterLoad.Items.Add(subMenuItem);
				}
			}
		}

		/// <summary>
		/// Each of the 8 iterations adds a sq_tfm_seq_tsn probe, a TFM PRF probe, a static
		/// INDICE_TIME_SLOT_MAX_RAFALE_(i+1) probe and a plain salvo PRF probe. The two PRF
		/// validity checks need opposite states of the same tsn probe, so at most one of them is
		/// valid per slot.
		/// </summary>
		private void initializeProbesSetting()
		{
			MappingManager mappingManager = _probeManager.GetMappingManager();

			_probeManager.AddSettingProbe(mappingManager.CreateProbeSetting("setting_static", "c_timer_soft", ValidIfNotZero(), "Settings: c_timer_soft"));
			_probeManager.AddSettingProbe(mappingManager.CreateProbeSetting("setting_static", "c_timer_soft_display", ValidIfNotZero(), "Settings: c_timer_soft_display"));

			_probeManager.AddSettingProbe(mappingManager.CreateProbeSetting("setting_static", "hv_pulse_voltage_conv", ValidIfNotZero(), "Settings: hv_pulse_voltage_conv"));
			_probeManager.AddSettingProbe(mappingManager.CreateProbeSetting("setting_static", "hv_pulse_voltage_pa1", ValidIfNotZero(), "Settings: hv_pulse_voltage_pa1"));
			_probeManager.AddSettingProbe(mappingManager.CreateProbeSetting("setting_static", "hv_pulse_voltage_pa2", ValidIfNotZero(), "Settings: hv_pulse_voltage_pa2"));

			var sq_tfm_seq_tsn = new ProbeSetting[8];
			for (int i = 0; i < sq_tfm_seq_tsn.Length; i++)
			{
				var iteration = i;

				if (i == 0)
				{
					sq_tfm_seq_tsn[0] = mappingManager.CreateProbeSetting("setting_dynamic", "sq_tfm_seq_tsn", ValidIfNotZero(), "Settings: sq_tfm_seq_tsn #" + i);
				}
				else
				{
					// Each element after the first is indexed through GetIteration on element i-1.
					// This makes the chain depend on the previous probe's value and validity.
					sq_tfm_seq_tsn[i] = mappingManager.CreateProbeSetting("setting_dynamic", "sq_tfm_seq_tsn", GetIteration(),
						sq_tfm_seq_tsn[i - 1], ValidIfNotZero(), "Settings: sq_tfm_seq_tsn #" + i);
				}
				_probeManager.AddSettingProbe(sq_tfm_seq_tsn[i]);

				// xxx_salvo1_uut                           dynamic_2 with condition on slot index
				var reference = "sq_prf_value";
				var comment = "AcqInfo - Salvo TFM #" + i + ": Shot PRF (Settings: " + reference + ")";
				// probeTfm and probe are declared inside the loop body, so each validity lambda
				// captures the probes of its own iteration; capturing the for variable i would see
				// its final value instead.
				var probeTfm = sq_tfm_seq_tsn[iteration];
				_probeManager.AddSettingProbe(mappingManager.CreateProbeSetting("setting_dynamic", reference,
					probeTfm, (value) => probeTfm != null && probeTfm.Valid, comment));

				reference = "INDICE_TIME_SLOT_MAX_RAFALE_" + (i + 1);
				var probe = mappingManager.CreateProbeSetting("setting_static", reference, ValidIfNotZero(), "Settings: " + reference);
				_probeManager.AddSettingProbe(probe);

				// xxx_salvo1                               dynamic_1 with condition on slot index
				reference = "sq_prf_value";
				comment = "AcqInfo - Salvo #" + i + ": Shot PRF (Settings: " + reference + ")";
				_probeManager.AddSettingProbe(mappingManager.CreateProbeSetting("setting_dynamic", reference,
					probe, (value) => probeTfm != null && probe != null && probe.Valid && !probeTfm.Valid, comment));
			}
		}

		/// <summary>
		/// Returns the probe's value as an index when it is valid (valid with value 3 gives 3), and
		/// int.MaxValue when it is not.
		/// </summary>
		private static Func<ProbeSetting, int> GetIteration()
		{
			return (probeSetting) => probeSetting.Valid ? Convert.ToInt32(probeSetting.Value) : int.MaxValue;
		}

		/// <summary>
		/// Only strictly positive values count as valid: null, 0 and negative numbers give false,
		/// while 5 gives true.
		/// </summary>
		private static Func<object, bool> ValidIfNotZero()
		{
			return (value) => value != null && Convert.ToInt32(value) > 0;
		}

		/// <summary>
		/// Writes the first sq_prf_value dynamic mapping and the API identification to trace
		/// output.
		/// </summary>
		private void MenuItem_Click(object sender, RoutedEventArgs e)
		{
			MappingManager mappingManager = new();
			Trace.WriteLine(mappingManager.GetMapping("setting_dynamic", "sq_prf_value", 0)?.ToString());
			Trace.WriteLine(new DPGPerformanceMonitoring.DPHwMonitoringApi().GetIdentification());
		}

		/// <summary>
		/// Does nothing without a parent PID. Otherwise it brings the parent's main window forward,
		/// sends the keys with the modifiers held, then focuses this window again unless it is
		/// topmost. Any exception, such as the process having exited, is written to the console and
		/// swallowed.
		/// </summary>
		private void SendKeys(VirtualKeyCode[] modifiers, VirtualKeyCode key)
		{
			if (_parentPid != -1)
			{
				try
				{
					Process p = Process.GetProcessById(_parentPid);
					IntPtr windowHandle = p.MainWindowHandle;
					SetForegroundWindow(windowHandle);
					_simulator.Keyboard.ModifiedKeyStroke(modifiers, key);

					// set back focus to the monitoring app
					if (!Topmost)
					{
						var windowHelper = new WindowInteropHelper(this);
						SetForegroundWindow(windowHelper.Handle);
					}
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex);
				}
			}
		}

		private void FullPerf_Click(object sender, RoutedEventArgs e)
		{
			// Sends Ctrl+Shift+3 to the parent process.
			SendKeys(new[] { VirtualKeyCode.CONTROL, VirtualKeyCode.SHIFT }, VirtualKeyCode.VK_3);
		}

		private void NormalPerf_Click(object sender, RoutedEventArgs e)
		{
			// Sends Ctrl+Shift+0 to the parent process.
			SendKeys(new[] { VirtualKeyCode.CONTROL, VirtualKeyCode.SHIFT }, VirtualKeyCode.VK_0);
		}
	}
}
