/*
 * A dialog that builds one custom variable: a name, a description and a one-line script made from
 * a keyword chosen in a category tree and from values entered in editors generated for that
 * keyword's parameters. Load fills the tree. Selecting a keyword node rebuilds the label/editor
 * pairs in _controls and on the parameter panel. Create Script Line turns those editors into
 * script text through a generator chosen by the keyword's category. OK regenerates the script and
 * checks the name, its uniqueness and that all variable scripts together pass the validator; in
 * edit mode the stored script is first split back into tokens to refill the editors.
 */
using M4.Chart.ChartTools.SVAIndicators;
using Modulus.TradeScript;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TASDK;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;

namespace M4
{
    public class AddVarible : RadForm
    {
        /// <summary>
        /// Every script keyword, sorted by name so each category node receives its children in
        /// alphabetical order.
        /// </summary>
        private List<KeywordParameters>  _keyWords;
        /// <summary>
        /// Variables that already exist. They are used for the case-insensitive duplicate-name
        /// check, as extra items in source drop-downs, and as the script prefix handed to the
        /// validator.
        /// </summary>
        private List<Variable> _customVariables;
        /// <summary>
        /// Variable being edited, or null when the dialog adds a new one. While its name is
        /// unchanged it is exempt from the duplicate check.
        /// </summary>
        private Variable _editVariable;
        /// <summary>
        /// Keyword of the selected tree node. It becomes null after a category node is selected.
        /// Its category picks both the editor layout and the script generator.
        /// </summary>
        private KeywordParameters _currentVariable;
        /// <summary>
        /// Label/editor pairs currently on the parameter panel; the n-th entry is treated as the
        /// n-th parameter. In counter layouts the first pair is the "Num of variables" spin editor
        /// and the rest are sources. In math layouts it holds one ctlMathOperation under a blank
        /// label.
        /// </summary>
        private readonly Dictionary<RadLabel, Control> _controls = new Dictionary<RadLabel, Control>();
        private IContainer components;
        private RadButton btnOk;
        private RadButton btnCancel;
        private RadTextBox txbName;
        private RadLabel label1;
        private RadLabel label2;
        private RadTextBox rtbScript;
        private RadTextBox rtbDescription;
        private RadButton btnInsert;
        private RadTreeView trvFunctions;
        private RadScrollablePanel ckrlPanelParameters;
        /// <summary>
        /// Result read by the caller, built on OK from the name, description, script and selected
        /// node text.
        /// </summary>
        public Variable Variable { get; set; }

        /// <summary>
        /// Add mode: _editVariable stays null, so Load does not refill any editor.
        /// </summary>
        public AddVarible(List<Variable> customVariablesName)
        {
            InitializeComponent();
            FormElement.TitleBar.TitlePrimitive.ForeColor = Color.White;
            Icon = IconHelper.ProgramIcon;
            _customVariables = customVariablesName;
            _keyWords = Script.Keywords.OrderBy(k => k.Name).ToList();
        }
        /// <summary>
        /// Edit mode: Load selects the variable's keyword node, then refills the name, description,
        /// script and parameter editors from it.
        /// </summary>
        public AddVarible(List<Variable> customVariablesName,Variable editVariable)
        {
            InitializeComponent();
            FormElement.TitleBar.TitlePrimitive.ForeColor = Color.White;
            Icon = IconHelper.ProgramIcon;
            _customVariables = customVariablesName;
            _keyWords = Script.Keywords.OrderBy(k => k.Name).ToList();
            _editVariable = editVariable;
        }

        /// <summary>
        /// Restores an edited variable into the form. Setting SelectedNode raises the tree's
        /// selection event, which rebuilds _controls for that keyword. The split script tokens are
        /// then written into those editors by position.
        /// </summary>
        private void SetVariableValue()
        { 
            var indicatorName = _editVariable.Indicator;
            // Only the second tree level (keywords under categories) is searched. If several
            // categories hold the name, the last match is the one left selected.
            foreach (RadTreeNode radTreeNode in trvFunctions.Nodes)
            {
                var nodeToSelect = radTreeNode.Nodes.FirstOrDefault(x => x.Text == indicatorName);
                if (nodeToSelect != null)
                {
                    trvFunctions.SelectedNode = nodeToSelect;
                }
            }
            // If the indicator name is not in the tree, the method returns before any field is
            // filled.
            if (trvFunctions.SelectedNode == null)
            {
                return;
            }
            trvFunctions.SelectedNode.BackColor = SystemColors.Highlight;
            trvFunctions.SelectedNode.ForeColor = Color.White;
            txbName.Text = _editVariable.Name;
            rtbDescription.Text = _editVariable.Description;
            rtbScript.Text = _editVariable.Script;
            // A bare '-' indicator is not used as a separator, so hyphens inside operands stay
            // intact; the spaced ' - ' separator still applies.
            if (indicatorName == "-")
            {
                indicatorName = "";
            }
            // Splits on the indicator name, brackets, commas and operators, then drops blank
            // pieces. Example: 'SMA(Close, 14)' with indicator 'SMA' splits into '', 'Close', '
            // 14', '' and keeps 'Close' and ' 14'.
            List<string> scriptValues = _editVariable.Script.Split(new[] { indicatorName , "(", ",", ")" ,"+","/","*","\\"," - "}, StringSplitOptions.None).Where(x => !string.IsNullOrWhiteSpace(x)).ToList();
            // Math layouts hold a single ctlMathOperation, which takes all tokens at once.
            if ((_currentVariable.FunctionParameters == null && _currentVariable.Category == CategoryType.LogicOperation) || _currentVariable.Category == CategoryType.Compare)
            {
                var control = _controls.First();
                (control.Value as ctlMathOperation).SetParam(scriptValues);
                return;
            }
            if (_currentVariable.Category == CategoryType.TrueRange || _currentVariable.Category == CategoryType.Slope || _currentVariable.Category == CategoryType.SavitzkyGolaySmoothing)
            {
                var source = _controls.FirstOrDefault();
                RadSpinEditor valueEditor= source.Value as RadSpinEditor;
                if (valueEditor == null)
                {
                    return;
                }
               // Each assignment raises Numeric_ValueChanged, which adds one Source row. The
               // counter is therefore walked one step at a time up to the token count, so each
               // step adds a row.
               for(int i = 2; i < scriptValues.Count+1; i++)
                {
                    valueEditor.Value = i;
                }
                // Index 0 is the counter, so the editor at index n takes token n-1.
                for(int index = 1; index < _controls.Count; index++)
                {
                    source = _controls.ElementAt(index);
                    RadDropDownList radDropDownList = source.Value as RadDropDownList;
                    if (radDropDownList != null)
                    {

                        radDropDownList.SelectedItem = radDropDownList.Items.FirstOrDefault(it => it.Text == scriptValues[index - 1].Trim());
                        // A token that is not a listed item, such as a typed number, is restored
                        // as free text. The Source drop-downs are editable for this.
                        if (radDropDownList.SelectedItem == null)
                        {
                            radDropDownList.Text = scriptValues[index-1].Trim();
                        }
                    }
                }
            }
            else
            {
                // Token i goes to editor i, with the braces that GenerateSVAScript puts around SVA
                // parameters removed.
                for (int index = 0; index < _controls.Count; index++)
                {
                    var token = scriptValues[index].Trim().Trim('{', '}');
                    var dropDown = _controls.ElementAt(index).Value as RadDropDownList;
                    // SVA items are matched on the text before their first '-', the same part
                    // GenerateSVAScript writes inside braces.
                    if (_currentVariable.Category == CategoryType.SVA && dropDown != null)
                    {
                        dropDown.SelectedItem = dropDown.Items.FirstOrDefault(it => it.Text.Split('-')[0].Trim() == token);
                    }
                    else
                    {
                        _controls.ElementAt(index).Value.Text = token;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the enum value's Description attribute text, or its plain name when the field
        /// has none. The result is used as the category node caption.
        /// </summary>
        private string GetDescriptionFromEnumValue(Enum value)
        {
            var attribute = value.GetType()
                            .GetField(value.ToString())
                            .GetCustomAttributes(typeof(DescriptionAttribute), false)
                            .SingleOrDefault() as DescriptionAttribute;
            return attribute?.Description ?? value.ToString();
        }
        /// <summary>
        /// Builds a two-level tree: one node per category caption, created the first time that
        /// caption is met, with each keyword name added beneath it. The refill for edit mode runs
        /// last because it needs the nodes to exist.
        /// </summary>
        private void AddVarible_Load(object sender, EventArgs e)
        {
            foreach (var variable in _keyWords)
            {
                var category = GetDescriptionFromEnumValue(variable.Category);
                var node = trvFunctions.Nodes.FirstOrDefault(x => x.Text == category);
                var treeNode = new RadTreeNode();
                if (node == null)
                {
                    treeNode = trvFunctions.Nodes.Add(category);
                }
                else
                {
                    // Same node as 'node', looked up by its index in the root collection.
                    treeNode = trvFunctions.Nodes[node.Index];
                }
                treeNode.Nodes.Add(variable.Name);
            }
            trvFunctions.SortOrder = SortOrder.Ascending;
            if (_editVariable != null)
            {
                SetVariableValue();
            } 
        }

        /// <summary>
        /// Takes every pair off the panel and empties _controls, so the next layout starts from
        /// nothing.
        /// </summary>
        private void RemoveControls()
        {
            foreach (var controlPair in _controls)
            {
                ckrlPanelParameters.Controls.Remove(controlPair.Key);
                ckrlPanelParameters.Controls.Remove(controlPair.Value);
            }
            _controls.Clear();
        }

        /// <summary>
        /// Puts every pair in _controls onto the panel; used once a whole layout has been built.
        /// </summary>
        private void AddContols()
        {
            foreach (var controlPair in _controls)
            {
                ckrlPanelParameters.Controls.Add(controlPair.Key);
                ckrlPanelParameters.Controls.Add(controlPair.Value);
            }
        }
        /// <summary>
        /// Shows only the newest pair, for layouts that grow one entry at a time. Does nothing when
        /// _controls is empty.
        /// </summary>
        private void AddLastControl()
        {
            if (_controls.Count < 1) return;
            var key = _controls.LastOrDefault();
            ckrlPanelParameters.Controls.Add(key.Key);
            ckrlPanelParameters.Controls.Add(key.Value);
        }

        /// <summary>
        /// The OK button's DialogResult is OK, so the form closes unless an error sets DialogResult
        /// to None. Messages from every check are concatenated and shown together.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            string error = string.Empty;
            if (trvFunctions.SelectedNode != null)
            {
                try
                {
                    // Regenerates the script from the current editors so the saved text matches
                    // them, even if Create Script Line was not pressed.
                    this.btnInsert_Click(null, null);
                    var script = rtbScript.Text;
                    if (string.IsNullOrEmpty(txbName.Text) ||string.IsNullOrEmpty(script))
                    { 
                        error += "Some fields are not filled."; 
                    }
                    Variable = new Variable(txbName.Text, rtbDescription.Text, script, trvFunctions.SelectedNode.Text);
                    
                    // The duplicate check is skipped when editing without renaming, so a variable
                    // does not clash with its own stored entry. Names compare case-insensitively.
                    if (_editVariable == null || _editVariable.Name != Variable.Name)
                    {
                        var variableFromCollection = _customVariables.FirstOrDefault(x => x.Name.ToUpper() == Variable.Name.ToUpper());
                        if (variableFromCollection != null)
                        {
                            error += "Variable with that name already exist.";
                        }
                    }
                    var validator = new Validator
                    {
                        License = "YOUR_TRADESCRIPT_LICENSE_KEY"
                    };
                    // Every existing variable's script goes before the new one, one per line, so
                    // the new script is validated together with the others.
                    var allVariableScript = "";
                    foreach(var variable in _customVariables)
                    {
                        allVariableScript += variable.GenerateScript+Environment.NewLine;
                    }
                    allVariableScript += Variable.GenerateScript + Environment.NewLine;
                    error += validator.Validate(allVariableScript);
                }
                catch(Exception ex)
                {
                    // Any thrown exception becomes part of the error text, so the dialog stays
                    // open and shows it.
                    error += ex;
                }
            }
            else
            {
                error = "Please select node.";
            }
            
            if (!string.IsNullOrEmpty(error))
            {
                DialogResult = DialogResult.None;
                RadMessageBox.Show(error);
                return;
            }
        }

        /// <summary>
        /// Create Script Line handler, also called by OK. It clears the script box first, so a
        /// failed value check leaves it empty. It then picks a generator by the category of
        /// _currentVariable, falling back to GenerateScript for other keywords and when
        /// _currentVariable is null.
        /// </summary>
        private void btnInsert_Click(object sender, EventArgs e)
        {
            bool check = ValidationValues();
            rtbScript.Text = string.Empty;
            string functionScript = string.Empty;
            var messageError = "Values is not correct.";
            if (!check)
            {
                RadMessageBox.Show(messageError);
                return;
            }
            if (_currentVariable != null &&
                (_currentVariable.Category == CategoryType.TrueRange ||
                 _currentVariable.Category == CategoryType.Slope ||
                 _currentVariable.Category == CategoryType.SavitzkyGolaySmoothing))
            {
                functionScript = GenerateScriptLogicOperation();

            }
            else if (_currentVariable != null &&
                     (_currentVariable.FunctionParameters == null &&
                      _currentVariable.Category == CategoryType.LogicOperation ||
                      _currentVariable.Category == CategoryType.Compare))
            {
                // An empty result shows an error, but the empty script is still written below.
                functionScript = GenerateScriptMathOperation();
                if (string.IsNullOrEmpty(functionScript))
                {
                    RadMessageBox.Show(messageError);
                }
            }
            //SVA
            else if (_currentVariable != null && _currentVariable.Category == CategoryType.SVA)
            {
                functionScript = GenerateSVAScript();
            }
            else
            {
                functionScript = GenerateScript();
            }
            // Replaces each moving-average type name in the script with the field primitive at the
            // same index, walking from the last name to the first. tsPrimitives needs at least as
            // many entries as tsMaTypes.
            var tsPrimitives = Primitives._Primitives.Where(x => x.Category == CategoryType.Fields).ToArray();
            var tsMaTypes = Field.GetMaType();
            for (int i = tsMaTypes.Count - 1; i >= 0; i--)
            {
                functionScript = functionScript.Replace(tsMaTypes[i], tsPrimitives[i].Name);
            }
            
            rtbScript.Text = functionScript;
        }

        /// <summary>
        /// Builds 'Name({p1}, {p2})', keeping only the text before the first '-' of each editor, so
        /// an item 'A - B' is written as '{A}'. With no editors it returns 'Name()'.
        /// </summary>
        private string GenerateSVAScript()
        {
            RadTreeNode node = trvFunctions.SelectedNode;
            if (node == null)
            {
                return string.Empty;
            }
            var function = _keyWords.FirstOrDefault(x => x.Name == node.Text);
            if (function == null)
            {
                return string.Empty;
            }
            string functionScript = function.Name + "(";
            if (_controls.Count == 0)
            {
                return functionScript + ")";
            }

            var lastControl = _controls.LastOrDefault();

            foreach (var control in _controls)
            {

                string parametr = control.Value.Text.Split('-')[0].Trim();
                // The last pair, which closes the bracket, is found by comparing editor
                // references.
                if (control.Value != lastControl.Value)
                {
                    functionScript += "{" + parametr + "}, ";
                }
                else
                {
                    functionScript += "{" + parametr + "})";
                }
            }

            return functionScript;
        }

        /// <summary>
        /// Joins the Source drop-downs with the selected node's text between them, skipping index 0
        /// (the counter). Example: sources 'Close' and '-2' under node text N give 'Close N ( -2
        /// )'. Returns an empty string at the first typed value that is not a number.
        /// </summary>
        private string GenerateScriptLogicOperation()
        {
            RadTreeNode node = trvFunctions.SelectedNode;
            string logicOperation = string.Empty;
            if (node == null)
            {
                return logicOperation;
            }
            for (int index = 1; index < _controls.Count; index++)
            {
  
                var radDropDownList = _controls.ElementAt(index).Value as RadDropDownList;
                if (radDropDownList != null)
                {
                    if (radDropDownList.SelectedIndex < 0)
                    {
                        decimal number;
                        // Typed text must parse as a decimal and print back identically under the
                        // current culture. So '7' passes, but '07' or '+7' fail and turn the
                        // border red.
                        if (!decimal.TryParse(radDropDownList.Text, out number) || number.ToString() != radDropDownList.Text)
                        {
                           ( radDropDownList.DropDownListElement.Children[0] as BorderPrimitive).ForeColor = System.Drawing.Color.Red;
                            return "";
                        }
                    }
                    (radDropDownList.DropDownListElement.Children[0] as BorderPrimitive).ResetValue(VisualElement.ForeColorProperty);
                    radDropDownList.Focus();
                   
                    // Values containing '-', such as negative numbers, are wrapped in parentheses.
                    if (radDropDownList.Text.Contains("-"))
                    {
                        logicOperation += "( " + radDropDownList.Text + " )";
                    }
                    else
                    {
                        logicOperation += radDropDownList.Text;
                    }
                    if (index < _controls.Count - 1)
                    {
                        logicOperation += " " + node.Text + " ";
                    }
                }
            }
            return logicOperation;
        }
        /// <summary>
        /// Builds 'first N second' from the first two editors of the ctlMathOperation, where N is
        /// the node text. Later editors are ignored because the loop stops at index 1. Example:
        /// 'High' and 'Low' give 'High N Low'; a second value containing '-' is wrapped in
        /// parentheses.
        /// </summary>
        private string GenerateScriptMathOperation()
        {
            RadTreeNode node = trvFunctions.SelectedNode;
            string logicOperation = string.Empty;
            if (node == null || _controls.Count <= 0)
            {
                return logicOperation;
            }
            var control = _controls.First().Value as ctlMathOperation;
            if (control == null)
            {
                return logicOperation;
            }
            var listElements = control.GetControls();
            for(int i = 0; i < listElements.Count; i++)
            {
                var comboBox = listElements[i];
                if (i == 1)
                {
                    if (comboBox.Text.Contains("-"))
                    {
                        logicOperation += "( " + comboBox.Text + " )";
                        break;
                    }
                    else
                    {
                        logicOperation += comboBox.Text;
                        break;
                    }
                }
                logicOperation += comboBox.Text + " " + node.Text +" ";
            }
            return logicOperation;
        }

        /// <summary>
        /// Builds 'Name(v1, v2)' from every editor's text, in _controls order. With no editors it
        /// returns 'Name()'.
        /// </summary>
        private string GenerateScript()
        {
            RadTreeNode node = trvFunctions.SelectedNode;
            if (node == null)
            {
                return string.Empty;
            }
            var function = _keyWords.FirstOrDefault(x => x.Name == node.Text);
            if (function == null)
            {
                return string.Empty;
            }
            string functionScript = function.Name + "(";

            var lastControl = _controls.LastOrDefault();
            if (_controls.Count == 0)
            {
                return functionScript + ")";
            }

            foreach (var control in _controls)
            {
                if (control.Value != lastControl.Value)
                {
                    functionScript += control.Value.Text + ", ";
                }
                else
                {
                    functionScript += control.Value.Text + ")";
                }
            }

            return functionScript;
        }

        /// <summary>
        /// True when there are no editors or every editor has non-empty text. Stops at the first
        /// empty one.
        /// </summary>
        private bool ValidationValues()
        {
            bool result = true;
            if (_controls.Count == 0)
            {
                return true;
            }
            foreach (var item in _controls)
            {
                if (string.IsNullOrEmpty(item.Value.Text))
                {
                    result = false;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Source picker holding the fields from Field.GetSourceParam followed by existing custom
        /// variable names. With acceptNumeric the list is editable (DropDown), so a number can be
        /// typed; otherwise only listed items can be picked.
        /// </summary>
        private RadDropDownList CreateComboBox(bool acceptNumeric = false)
        {
            var comboBox = new RadDropDownList();
            comboBox.Size = new System.Drawing.Size(107, 21);
            comboBox.DropDownStyle = acceptNumeric ? RadDropDownStyle.DropDown : RadDropDownStyle.DropDownList;
            var fields = Field.GetSourceParam();
            fields.AddRange(_customVariables.Select(v => v.Name));
            comboBox.Items.AddRange(fields.ToArray());
            return comboBox;
        }
        /// <summary>
        /// Runs on SelectedNodesChanged. Deselection is ignored. A category node sets
        /// _currentVariable to null and keeps the old editors. Otherwise the panel is rebuilt in
        /// one of three layouts: a single math control, a counter of sources, or one label/editor
        /// row per function argument.
        /// </summary>
        private void trvFunctions_AfterSelect(object sender, RadTreeViewEventArgs e)
        {
            if (!e.Node.Selected)
            {
                return;
            }
            string message = string.Empty;
            var node = e.Node;
            _currentVariable = _keyWords.FirstOrDefault(x => x.Name == node.Text);
            if (_currentVariable == null)
            {
                return;
            }

            Control control = null;
            var functionParameters = _currentVariable.FunctionParameters;

            //Label point inicialization
            Point point = new Point(5, 5);

            //Remove all elemnt from pannel
            RemoveControls();

            //space between element in pannel
            int distance = 72;

            //check if control contain any parametr (variables)
            if ((functionParameters == null && _currentVariable.Category == CategoryType.LogicOperation) ||
                _currentVariable.Category == CategoryType.Compare)
            {
                // Compare keywords and LogicOperation keywords without parameters get one
                // ctlMathOperation, offered the custom variable names.
                var mathControl = new ctlMathOperation(_customVariables.Select(v => v.Name).ToArray());
                mathControl.Location = point;
                _controls.Add(new RadLabel(), mathControl);
                AddContols();
            }
            else if (functionParameters == null)
            {

                // Other parameterless keywords get a read-only spin editor (range 1 to 20)
                // counting sources. Its buttons step it through the handlers below, and each value
                // change adds or removes one Source row.
                var label = new RadLabel();
                //numeric UpDown  
                var numericUpDown = new RadSpinEditor();
                numericUpDown.Size = new System.Drawing.Size(107, 21);

                numericUpDown.ReadOnly = true;
                //numeric UpDown event handler
                numericUpDown.ValueChanged += Numeric_ValueChanged;

                numericUpDown.SpinElement.ButtonDown.Click += ButtonDownOnClick;
                numericUpDown.SpinElement.ButtonUp.Click += ButtonUpOnClick;

                label.Text = "Num of variables";

                //label details
                label.Location = point;

                //numeric UpDown details
                control = numericUpDown;
                control.Location = new System.Drawing.Point(label.Right + distance, label.Top);

                //adding to collection
                _controls.Add(label, control);

                //adding to panel for visable
                AddLastControl();
                numericUpDown.Minimum = 1;
                numericUpDown.Maximum = 20;

            }
            else
            {
                // Ten or more arguments place editors closer to their labels: 50 pixels instead of
                // 72.
                if (functionParameters.FunctionArguments.Count >= 10)
                {
                    distance = 50;
                }
                for (int i = 0; i < functionParameters.FunctionArguments.Count; i++)
                {
                    var arg = functionParameters.FunctionArguments[i];
                    // Default for argument i, or null when DefaultValues is missing or shorter.
                    // Drop-downs preselect the item matching it case-insensitively and stay
                    // unselected (index -1) when nothing matches.
                    string defaultValue = functionParameters.DefaultValues?.ElementAtOrDefault(i);
                    //label
                    RadLabel label = new RadLabel();

                    //defoult:Set loacation of the label
                    label.Location = point;

                    //defoult:Set text of the label
                    label.Text = arg.Name;

                    //ComboBox  
                    RadDropDownList comboBox = new RadDropDownList();
                    comboBox.Size = new System.Drawing.Size(107, 21);
                    comboBox.DropDownStyle = RadDropDownStyle.DropDownList;

                    //numeric UpDown  
                    RadSpinEditor numericUpDown = new RadSpinEditor();
                    numericUpDown.Size = new System.Drawing.Size(107, 21);
                    

                    string[] namesElements;
                    switch (arg.ParameterType)
                    {
                        case IndicatorParameterType.Field:

                            var fieldComboBox = CreateComboBox();
                            fieldComboBox.SelectedIndex = fieldComboBox.Items.FindIndex(x => string.Equals(x.Text, defaultValue, StringComparison.OrdinalIgnoreCase));
                            control = fieldComboBox;
                            break;
                        //If is integer
                        case IndicatorParameterType.Integer:

                            // Whole numbers from 1 to 1000.
                            numericUpDown.DecimalPlaces = 0;
                            numericUpDown.Minimum = 1;
                            numericUpDown.Maximum = 1000;
                            numericUpDown.Increment = 1;
                            control = numericUpDown;
                            break;

                        //If is floating number
                        case IndicatorParameterType.Float:
                            // Two decimals in steps of 0.25; the limits stay at the editor's own
                            // defaults.
                            numericUpDown.DecimalPlaces = 2;
                            numericUpDown.Increment = 0.25m;
                            control = numericUpDown;
                            break;

                        // If is MA type
                        case IndicatorParameterType.MAType:
                            namesElements = Field.GetMaType().ToArray();
                            comboBox.Items.AddRange(namesElements);
                            comboBox.SelectedIndex = comboBox.Items.FindIndex(x => string.Equals(x.Text, defaultValue, StringComparison.OrdinalIgnoreCase));
                            control = comboBox;
                            break;

                        //If is bool
                        case IndicatorParameterType.Boolean:
                            namesElements = Field.GetPersentOrPoint().ToArray();
                            comboBox.Items.AddRange(namesElements);
                            comboBox.SelectedIndex = comboBox.Items.FindIndex(x => string.Equals(x.Text, defaultValue, StringComparison.OrdinalIgnoreCase));
                            control = comboBox;
                            break;
                        case IndicatorParameterType.SVABreakPoint:
                            namesElements = SVAIndicatorsManager.Manager.GetBreakpointsNames();
                            comboBox.Items.AddRange(namesElements);
                            comboBox.SelectedIndex = comboBox.Items.FindIndex(x => string.Equals(x.Text, defaultValue, StringComparison.OrdinalIgnoreCase));
                            control = comboBox;
                            break;
                        default:
                            break;
                    }

                    //location of the second parametr where is combobox or numericupdown
                    if (control != null)
                    {
                        // Breakpoint editors start right at the label's edge and are widened
                        // rather than shifted. Example: label right edge 60 gives Left 60 and
                        // Width 60 + 72 + 2 = 134.
                        if (arg.ParameterType == IndicatorParameterType.SVABreakPoint)
                        {
                            control.Left = label.Right;
                            control.Width = control.Left + distance +2;
                            control.Top = label.Top;
                        }
                        else
                        {
                            control.Location = new System.Drawing.Point(label.Right + distance, label.Top);
                        }
                    }

                    //adding to collection
                    _controls.Add(label, control);
                    //defoult:Next lable control position
                    point = new Point(point.X, label.Bottom + 10);


                }
                //adding to panel for visable
                AddContols();
            }
            if (!string.IsNullOrEmpty(message))
            {
                RadMessageBox.Show(message);
            }
        }

  
        /// <summary>
        /// Steps the spin element up by one Step. The third parent of the sending up button is
        /// taken as the RadSpinElement. Any exception is only written to the console.
        /// </summary>
        private void ButtonUpOnClick(object sender, EventArgs eventArgs)
        {
            var button = sender as RadSpinElementUpButton;
            if (button != null)
            {
                try
                {
                    RadElement control = (button.Parent.Parent.Parent);
                    if (control != null)
                    {
                        var sp = control as RadSpinElement;
                        if (sp != null)
                        {
                            sp.PerformStep(sp.Step);
                        }
                    }
                }
                catch (Exception exception)
                {
                    Console.WriteLine(exception);
                }
            }
        }

        /// <summary>
        /// Mirror of ButtonUpOnClick: steps the spin element down by one Step.
        /// </summary>
        private void ButtonDownOnClick(object sender, EventArgs eventArgs)
        {
            var button = sender as RadSpinElementDownButton;
            if (button != null)
            {
                try
                {
                    RadElement control = (button.Parent.Parent.Parent);
                    if (control != null)
                    {
                        var sp = control as RadSpinElement;
                        if (sp != null)
                        {
                            sp.PerformStep(-sp.Step);
                        }
                    }
                }
                catch (Exception exception)
                {
                    Console.WriteLine(exception);
                }
            }
        }

        /// <summary>
        /// Keeps one Source row per counter value. _controls holds the counter plus the sources, so
        /// Count-1 is the source count. A value below it removes the last row; any other value
        /// appends one. Example: counter plus 3 sources (Count 4): value 2 removes the last row,
        /// value 4 adds 'Source 4'.
        /// </summary>
        private void Numeric_ValueChanged(object sender, EventArgs e)
        {
            var numeric = sender as RadSpinEditor;
            if (numeric != null)
            {
                if (_controls.Count > 0)
                {
                    // Starting x used after a removal; after an addition it is replaced by the new
                    // label's right edge.
                    int xAxis = 105;
                    var decimalNumber = numeric.Value;
                    //remove parametr
                    if (decimalNumber < _controls.Count - 1 && _controls.Count >= 1)
                    {
                        var lastControl = _controls.LastOrDefault();
                        ckrlPanelParameters.Controls.Remove(lastControl.Key);
                        ckrlPanelParameters.Controls.Remove(lastControl.Value);
                        _controls.Remove(lastControl.Key);
                    }
                    //add parametr
                    else
                    {
                        var lastControl = _controls.LastOrDefault();

                        RadLabel labelLast = lastControl.Key;
                        Control controlLast = lastControl.Value;
                        Point point = new Point(labelLast.Left, labelLast.Bottom + 10);

                        //label
                        RadLabel label = new RadLabel();

                        //defoult:Set loacation of the label
                        label.Location = point;

                        //defoult:Set text of the label
                        label.Text = "Source " + decimalNumber.ToString();

                        //ComboBox  
                        RadDropDownList comboBox = CreateComboBox(true);

                        //defoult details
                        comboBox.Location = new Point(controlLast.Left, label.Location.Y);

                        //adding to collection
                        _controls.Add(label, comboBox);
                        xAxis = label.Right;
                        //adding to panel for visable
                        AddLastControl();
                    }

                    int distance = 72;

                    if (decimalNumber >= 10)
                    {
                        distance = 50;
                    }

                    // Every editor, the counter included, moves to this one x so the column stays
                    // aligned with the current spacing.
                    xAxis += distance;

                    foreach (var controlElement in _controls)
                    {
                        if (controlElement.Value.Left != xAxis)
                        {
                            controlElement.Value.Left = xAxis;
                        }
                    }

                    // When the count reaches exactly 10, the panel's AutoScroll is switched off
                    // and on again.
                    if (decimalNumber == 10)
                    {
                        ckrlPanelParameters.AutoScroll = false;
                        ckrlPanelParameters.AutoScroll = true;
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the designer components before the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. OK and Cancel carry DialogResult OK and Cancel and serve as the form's
        /// Accept and Cancel buttons. The script box is read-only, so its text only comes from the
        /// generators. Tree selection changes go to trvFunctions_AfterSelect, and Load fills the
        /// tree.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOk = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.txbName = new Telerik.WinControls.UI.RadTextBox();
            this.label1 = new Telerik.WinControls.UI.RadLabel();
            this.label2 = new Telerik.WinControls.UI.RadLabel();
            this.rtbScript = new Telerik.WinControls.UI.RadTextBox();
            this.rtbDescription = new Telerik.WinControls.UI.RadTextBox();
            this.btnInsert = new Telerik.WinControls.UI.RadButton();
            this.trvFunctions = new Telerik.WinControls.UI.RadTreeView();
            this.ckrlPanelParameters = new Telerik.WinControls.UI.RadScrollablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txbName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rtbScript)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rtbDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnInsert)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trvFunctions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckrlPanelParameters)).BeginInit();
            this.ckrlPanelParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(517, 615);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(598, 615);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // txbName
            // 
            this.txbName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txbName.Location = new System.Drawing.Point(12, 23);
            this.txbName.Name = "txbName";
            this.txbName.Size = new System.Drawing.Size(661, 20);
            this.txbName.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(9, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 18);
            this.label1.TabIndex = 5;
            this.label1.Text = "Name";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(9, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 18);
            this.label2.TabIndex = 6;
            this.label2.Text = "Description";
            // 
            // rtbScript
            // 
            this.rtbScript.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbScript.AutoSize = false;
            this.rtbScript.Location = new System.Drawing.Point(12, 510);
            this.rtbScript.Multiline = true;
            this.rtbScript.Name = "rtbScript";
            this.rtbScript.ReadOnly = true;
            this.rtbScript.Size = new System.Drawing.Size(661, 99);
            this.rtbScript.TabIndex = 7;
            // 
            // rtbDescription
            // 
            this.rtbDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbDescription.AutoSize = false;
            this.rtbDescription.Location = new System.Drawing.Point(12, 65);
            this.rtbDescription.Multiline = true;
            this.rtbDescription.Name = "rtbDescription";
            this.rtbDescription.Size = new System.Drawing.Size(661, 96);
            this.rtbDescription.TabIndex = 8;
            // 
            // btnInsert
            // 
            this.btnInsert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInsert.Location = new System.Drawing.Point(564, 481);
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.Size = new System.Drawing.Size(109, 23);
            this.btnInsert.TabIndex = 9;
            this.btnInsert.Text = "Create Script Line";
            this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
            // 
            // trvFunctions
            // 
            this.trvFunctions.Location = new System.Drawing.Point(12, 167);
            this.trvFunctions.Name = "trvFunctions";
            this.trvFunctions.Size = new System.Drawing.Size(369, 337);
            this.trvFunctions.SpacingBetweenNodes = -1;
            this.trvFunctions.TabIndex = 10;
            this.trvFunctions.SelectedNodesChanged += new System.EventHandler<Telerik.WinControls.UI.RadTreeViewEventArgs>(this.trvFunctions_AfterSelect);
            // 
            // ckrlPanelParameters
            // 
            this.ckrlPanelParameters.HorizontalScrollBarState = Telerik.WinControls.UI.ScrollState.AlwaysHide;
            this.ckrlPanelParameters.Location = new System.Drawing.Point(387, 167);
            this.ckrlPanelParameters.Name = "ckrlPanelParameters";
            this.ckrlPanelParameters.PanelContainer.Size = new System.Drawing.Size(284, 306);
            this.ckrlPanelParameters.Size = new System.Drawing.Size(286, 308);
            this.ckrlPanelParameters.TabIndex = 11;
            this.ckrlPanelParameters.Text = "radScrollablePanel1";
            // 
            // AddVarible
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(692, 650);
            this.Controls.Add(this.ckrlPanelParameters);
            this.Controls.Add(this.trvFunctions);
            this.Controls.Add(this.btnInsert);
            this.Controls.Add(this.rtbDescription);
            this.Controls.Add(this.rtbScript);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txbName);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MinimumSize = new System.Drawing.Size(625, 680);
            this.Name = "AddVarible";
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add Variable";
            this.Load += new System.EventHandler(this.AddVarible_Load);
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txbName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rtbScript)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rtbDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnInsert)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trvFunctions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckrlPanelParameters)).EndInit();
            this.ckrlPanelParameters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
