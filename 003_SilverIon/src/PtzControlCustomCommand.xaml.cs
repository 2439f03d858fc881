/*
 * Builds an input form for one custom PTZ command: each argument gets a label and an editor, and
 * the editor is chosen by the argument's Type string and placed in a two-column grid. Every editor
 * implements IArgValue and reports whether its input is valid, the string to send and a
 * ValueChanged event. PtzControlCustomCommand subscribes to each editor. On any change it
 * recomputes the validity of all arguments and passes the result to the delegate given to its
 * constructor, so the owner can react. Arguments returns the editors keyed by argument name so
 * their values can be read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace SilverIon
{
    /// <summary>
    /// Editor for an argument with a fixed set of options; each item's Tag holds the raw option
    /// while its Content holds the displayed text.
    /// </summary>
    public class EnumArgValue : ComboBox, IArgValue
    {
        public EnumArgValue()
            : base()
        {
            // Forwards every selection change as ValueChanged; a selection made before any handler
            // is attached raises nothing.
            this.SelectionChanged += new SelectionChangedEventHandler(EnumArgValue_SelectionChanged);
        }

        private void EnumArgValue_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this);
            }
        }
        #region IArgValue Members

        /// <summary>
        /// Valid whenever an item is selected, since SelectedIndex is -1 only when nothing is.
        /// </summary>
        public bool ValueValid
        {
            get { return !(this.SelectedIndex == -1); }
        }

        /// <summary>
        /// Returns the item's Tag, the unconverted option text rather than the shown label, and an
        /// empty string when nothing is selected.
        /// </summary>
        public string Value
        {
            get 
            {
                string val = String.Empty;
                if (this.ValueValid)
                {
                    val = Convert.ToString((this.SelectedItem as ComboBoxItem).Tag);
                }
                return val;
            }
        }

        /// <summary>
        /// Reports false; BinaryArgValue is the only editor here that reports true.
        /// </summary>
        public bool IsBigValue
        {
            get { return false; }
        }

        public event PtzControlCustomCommand.OnValueChanged ValueChanged;

        #endregion
    }

    /// <summary>
    /// Text editor for an integer argument limited to an inclusive range given at construction.
    /// </summary>
    public class IntArgValue : TextBox, IArgValue
    {
        private int m_Min;
        private int m_Max;

        public IntArgValue(int Min, int Max)
            : base()
        {
            m_Min = Min;
            m_Max = Max;

            this.TextChanged += new TextChangedEventHandler(IntArgValue_TextChanged);
        }
        #region IArgValue Members

        /// <summary>
        /// Parses on every read. Text that is empty, non-numeric, outside the int range or outside
        /// m_Min..m_Max is invalid. For example, with a range of 0-100, "100" is valid, while "101"
        /// and "abc" are not.
        /// </summary>
        public bool ValueValid
        {
            get
            {
                bool isValid = false;
                try
                {
                    int val = int.Parse(this.Text);
                    if (val >= m_Min && val <= m_Max)
                    {
                        isValid = true;
                    }
                }
                catch { }
                return isValid;
            }
        }

        /// <summary>
        /// Returns the text only when it is valid, so bad input yields an empty string rather than
        /// the typed text.
        /// </summary>
        public string Value
        {
            get
            {
                string val = string.Empty;
                if (this.ValueValid)
                {
                    val = this.Text;
                }
                return val;
            }
        }

        public bool IsBigValue
        {
            get { return false; }
        }

        public event PtzControlCustomCommand.OnValueChanged ValueChanged;

        #endregion
        /// <summary>
        /// Raised on every text change, valid or not; the listener checks validity itself.
        /// </summary>
        private void IntArgValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this);
            }
        }
    }

    /// <summary>
    /// Text editor for a string argument whose length may not exceed the maximum given at
    /// construction; an empty string counts as valid.
    /// </summary>
    public class StringArgValue : TextBox, IArgValue
    {
        private int m_MaxLength;

        public StringArgValue(int MaxLength)
            : base()
        {
            m_MaxLength = MaxLength;
            this.TextChanged += new TextChangedEventHandler(IntArgValue_TextChanged);
        }
        #region IArgValue Members

        /// <summary>
        /// For example, with a maximum of 8, eight characters are valid and nine are not.
        /// </summary>
        public bool ValueValid
        {
            get
            {
                bool isValid = false;
                try
                {
                    isValid =  this.Text.Length <= m_MaxLength;
                }
                catch { }
                return isValid;
            }
        }

        /// <summary>
        /// Returns the text only while its length is within the limit, otherwise an empty string.
        /// </summary>
        public string Value
        {
            get 
            {
                string val = String.Empty;
                if (this.ValueValid)
                {
                    val = this.Text;
                }
                return val;
            }
        }

        public bool IsBigValue
        {
            get { return false; }
        }

        public event PtzControlCustomCommand.OnValueChanged ValueChanged;

        #endregion
        private void IntArgValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this);
            }
        }
    }

    /// <summary>
    /// Read-only display of a fixed value taken from the argument definition; it is always valid
    /// and its Value is the text as shown.
    /// </summary>
    public class RawArgValue : TextBox, IArgValue
    {
        public RawArgValue()
            : base()
        {
            // Read-only, so the user cannot change the fixed value that is returned as Value.
            this.IsReadOnly = true;
        }
        #region IArgValue Members

        public bool ValueValid
        {
            get { return true; }
        }

        public string Value
        {
            get { return this.Text; }
        }

        public bool IsBigValue
        {
            get { return false; }
        }

        public event PtzControlCustomCommand.OnValueChanged ValueChanged;

        #endregion
        private void IntArgValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this);
            }
        }
    }

    /// <summary>
    /// Editor that loads a .hex file picked by the user and keeps its contents as a Base64 string,
    /// showing the file name in a read-only box beside a browse button.
    /// </summary>
    public class BinaryArgValue : UserControl, IArgValue
    {
        /// <summary>
        /// Largest accepted file size in bytes.
        /// </summary>
        private int m_MaxSize;
        private StackPanel m_Pnl = new StackPanel();
        private TextBox m_txtFile = new TextBox();
        private Button m_btnSelectFile = new Button();
        private string m_File = String.Empty;
        /// <summary>
        /// Base64 of the last accepted file; it is empty before any pick and after a file that is
        /// too large.
        /// </summary>
        private string m_Value = String.Empty;

        public BinaryArgValue(int maxSize)
        {
            m_MaxSize = maxSize;
            // The horizontal panel puts the 145-wide file name box and the "..." button side by
            // side.
            this.Content = m_Pnl;
            m_Pnl.Children.Add(m_txtFile);
            m_Pnl.Children.Add(m_btnSelectFile);

            m_Pnl.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            m_Pnl.Orientation = System.Windows.Controls.Orientation.Horizontal;
            
            m_txtFile.Margin = new Thickness(2);
            m_txtFile.IsReadOnly = true;
            m_txtFile.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Stretch;
            m_txtFile.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            m_txtFile.Width = 145;

            m_btnSelectFile.Margin = new Thickness(2);
            m_btnSelectFile.Padding = new Thickness(2, 0, 2, 0);
            m_btnSelectFile.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            m_btnSelectFile.Content = "...";
            
            m_txtFile.TextChanged += new TextChangedEventHandler(BinArgValue_TextChanged);
            m_btnSelectFile.Click += new RoutedEventHandler(SelectFile_Click);
        }

        /// <summary>
        /// A cancelled dialog changes nothing. A file within m_MaxSize replaces m_Value and shows
        /// its name. A larger file clears m_Value and raises ValueChanged directly, since the text
        /// box is not updated in that case.
        /// </summary>
        private void SelectFile_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog()
            {
                Multiselect = false,
                Filter = "hex Files (*.hex)|*.hex"
            };

            // ShowDialog returns a nullable bool, so comparing with true treats both cancel and
            // null as no selection.
            if (true == dlg.ShowDialog())
            {
                Stream stream = dlg.File.OpenRead();
                long fileSize = stream.Length;
                // With a maxSize of 1024, a 1024-byte file is accepted and a 1025-byte file is
                // rejected.
                if (fileSize <= m_MaxSize)
                {
                    byte[] rawData = new byte[fileSize];
                    stream.Read(rawData, 0, (int)fileSize);
                    // Base64 grows the data by about a third, so 1024 bytes become 1368
                    // characters.
                    m_Value = Convert.ToBase64String(rawData);
                    // For an accepted file, ValueChanged fires only through this text change, so
                    // picking a file with the same name raises no event.
                    m_txtFile.Text = dlg.File.Name;
                }
                else
                {
                    m_Value = String.Empty;
                    if (this.ValueChanged != null)
                    {
                        this.ValueChanged(this);
                    }
                }
            }
        }

        #region IArgValue Members

        /// <summary>
        /// Valid only once a file within the size limit has been loaded; the empty initial value is
        /// invalid.
        /// </summary>
        public bool ValueValid
        {
            get { return !String.IsNullOrWhiteSpace(m_Value); }
        }
        public string Value
        {
            get { return m_Value; }
        }

        /// <summary>
        /// The only IArgValue in this code that reports true.
        /// </summary>
        public bool IsBigValue
        {
            get { return true; }
        }

        public event PtzControlCustomCommand.OnValueChanged ValueChanged;

        #endregion

        private void BinArgValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this);
            }
        }
    }
    
    public partial class PtzControlCustomCommand : UserControl
    {
        /// <summary>
        /// Editors keyed by the original argument name, the same keys that Arguments returns; a
        /// repeated argument name makes Add throw in the constructor.
        /// </summary>
        private Dictionary<string, IArgValue> m_ArgValues = new Dictionary<string, IArgValue>();

        private PtzCustomCommand m_Command;
        /// <summary>
        /// Owner callback that receives this control and the combined validity after any argument
        /// change.
        /// </summary>
        private ValueValidityDelegate m_OnValueChanged;

        /// <summary>
        /// Rebuilds the grid from scratch. It has two fixed columns, 50 wide for labels and 190
        /// wide for editors, for a total width of 240. It gets one row of height 30 per argument,
        /// and row i is then filled with argument i.
        /// </summary>
        public PtzControlCustomCommand(ValueValidityDelegate ValidityChanged, PtzCustomCommand Command)
        {
            this.InitializeComponent();
            m_OnValueChanged = ValidityChanged;
            m_Command = Command;

            LayoutRoot.ColumnDefinitions.Clear();
            LayoutRoot.RowDefinitions.Clear();

            ColumnDefinition colArgStrs = new ColumnDefinition();
            colArgStrs.Width = new GridLength(50);
            ColumnDefinition colArgVals = new ColumnDefinition();
            colArgVals.Width = new GridLength(190);
            LayoutRoot.ColumnDefinitions.Add(colArgStrs);
            LayoutRoot.ColumnDefinitions.Add(colArgVals);
            LayoutRoot.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            LayoutRoot.Width = colArgStrs.Width.Value + colArgVals.Width.Value;

            for (int i = 0; i < Command.Arguments.Count; i++)
            {
                RowDefinition rowArg = new RowDefinition();
                rowArg.Height = new GridLength(30);
                LayoutRoot.RowDefinitions.Add(rowArg);
            }

            for (int i = 0; i < Command.Arguments.Count; i++)
            {
                PtzCustomCommandArgument argument = Command.Arguments[i];
                TextBlock argName = new TextBlock();
                argName.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                string argStr = argument.Name;
                // Names found in PTZ_CUSTOM_CONVERSION are shown in converted form, while
                // m_ArgValues keeps the original name as key.
                if (IonAPIConstants.PTZ_CUSTOM_CONVERSION.ContainsKey(argStr))
                {
                    argStr = IonAPIConstants.PTZ_CUSTOM_CONVERSION[argStr];
                }
                argName.Text = argStr;
                argName.Margin = new Thickness(0, 3, 0, 3);
                Grid.SetRow(argName, i);
                Grid.SetColumn(argName, 0);
                argName.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                LayoutRoot.Children.Add(argName);

                IArgValue argValue = null;
                TextBlock argValueExtra = null;
                // Type matching is exact and case-sensitive. An unknown type gets a label but no
                // editor, so it is left out of m_ArgValues and of the validity check.
                if(argument.Type == "Enum")
                {
                    EnumArgValue argValueTyped = new EnumArgValue();
                    argValueTyped.Width = colArgVals.Width.Value;
                    argValueTyped.Margin = new Thickness(0, 3, 0, 3);

                    // ValueOpt is a comma-separated option list with no trimming: "Left,Right"
                    // gives two items tagged Left and Right, whose labels may be converted.
                    string [] options = argument.ValueOpt.Split(new char[]{','});
                    for(int j = 0; j < options.Length; j++)
                    {
                        string val = options[j];
                        if (IonAPIConstants.PTZ_CUSTOM_CONVERSION.ContainsKey(val))
                        {
                            val = IonAPIConstants.PTZ_CUSTOM_CONVERSION[val];
                        }
                        
                        ComboBoxItem cbiOpt = new ComboBoxItem()
                        {
                            Tag = options[j],
                            Content = val
                        };
                        argValueTyped.Items.Add(cbiOpt);
                    }
                    if (options.Length > 0)
                    {
                        // Preselecting the first option makes the editor valid from the start.
                        argValueTyped.SelectedIndex = 0;
                    }
                    argValue = argValueTyped;
                }
                else if(argument.Type == "Int")
                {
                    // ValueOpt holds "min,max". For example, "0,255" gives the range 0-255, a box
                    // that starts at 0 and the hint "(0 - 255)". A missing or non-numeric part
                    // throws here and the constructor fails.
                    string [] rangeStrings = argument.ValueOpt.Split(new char[]{','});
                    IntArgValue argValueTyped = new IntArgValue(int.Parse(rangeStrings[0]), int.Parse(rangeStrings[1]));
                    argValueTyped.Width = 75;
                    argValueTyped.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    argValueTyped.Margin = new Thickness(0, 3, 0, 3);
                    argValueTyped.Text = rangeStrings[0];
                    argValueExtra = new TextBlock();
                    argValueExtra.Text = String.Format("({0} - {1})",rangeStrings[0], rangeStrings[1]);
                    // The left margin of 80 places the range hint just right of the 75-wide box in
                    // the same cell.
                    argValueExtra.Margin = new Thickness(80, 3, 0, 3);
                    argValueExtra.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    argValue = argValueTyped;
                }
                else if (argument.Type == "String")
                {
                    // ValueOpt holds the maximum length as a number; a non-numeric value throws
                    // here.
                    argValue = new StringArgValue(int.Parse(argument.ValueOpt))
                    {
                        Width = colArgVals.Width.Value,
                        Margin = new Thickness(0, 3, 0, 3),
                    };
                }
                else if (argument.Type == "Raw")
                {
                    // ValueOpt is the fixed text that is shown and returned as Value.
                    argValue = new RawArgValue()
                    {
                        Width = colArgVals.Width.Value,
                        Margin = new Thickness(0, 3, 0, 3),
                        Text = argument.ValueOpt
                    };
                }
                else if (argument.Type == "Binary")
                {
                    // ValueOpt holds the maximum file size in bytes.
                    argValue = new BinaryArgValue(int.Parse(argument.ValueOpt))
                    {
                        Width = colArgVals.Width.Value,
                        Margin = new Thickness(0, 3, 0, 3)
                    };
                }

                // Each editor class here derives from a control, so the cast to FrameworkElement
                // for grid placement holds for all of them.
                if (argValue != null)
                {
                    // Every editor's change is funnelled into argValue_ValueChanged, which
                    // re-evaluates all arguments together.
                    argValue.ValueChanged += new OnValueChanged(argValue_ValueChanged);
                    m_ArgValues.Add(argument.Name, argValue);
                    Grid.SetRow(argValue as FrameworkElement, i);
                    Grid.SetColumn(argValue as FrameworkElement, 1);
                    LayoutRoot.Children.Add(argValue as FrameworkElement);
                }
                if (argValueExtra != null)
                {
                    Grid.SetRow(argValueExtra, i);
                    Grid.SetColumn(argValueExtra, 1);
                    LayoutRoot.Children.Add(argValueExtra);
                }
            }
        }

        /// <summary>
        /// Returns the command name, so any list that shows this control as an item displays that
        /// name.
        /// </summary>
        public override string ToString()
        {
	        return m_Command.Name;
        }

        public string Command
        {
            get { return m_Command.Name; }
        }

        /// <summary>
        /// Combines every editor with AND, so one invalid argument makes the whole command invalid;
        /// with no editors the result is true.
        /// </summary>
        public bool ArgumentsValueValid()
        {
            bool valid = true;
            foreach (IArgValue argValue in m_ArgValues.Values)
            {
                valid &= argValue.ValueValid;
            }
            return valid;
        }

        public Dictionary<string, IArgValue> Arguments
        {
            get
            {
                // Returns a copy of the map, so callers cannot add or remove entries here, though
                // the editor objects inside are the same ones this control uses.
                return new Dictionary<string,IArgValue>(m_ArgValues);
            }
        }

        public bool NeedConfirmation
        {
            get
            {
                return m_Command.NeedConfirmation;
            }
        }

        public bool HasUpdates
        {
            get
            {
                return m_Command.HasUpdates;
            }
        }

        /// <summary>
        /// Signature of the owner callback: the control and whether all of its arguments are valid.
        /// </summary>
        public delegate void ValueValidityDelegate(PtzControlCustomCommand sender, bool DataValid);

        /// <summary>
        /// Signature of the change event that every IArgValue implementation here raises with
        /// itself as sender.
        /// </summary>
        public delegate void OnValueChanged(IArgValue sender);
        
        /// <summary>
        /// Any single editor change reports the validity of all arguments, not only the one that
        /// changed; a null sender is ignored.
        /// </summary>
        private void argValue_ValueChanged(IArgValue sender)
        {
            if(m_OnValueChanged != null && sender != null)
            {
                m_OnValueChanged(this, this.ArgumentsValueValid());
            }
        }
    }
}
