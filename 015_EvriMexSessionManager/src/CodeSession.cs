/*
 * Turns a table description into C# script code and runs that code in one lasting Roslyn scripting
 * session, to build row objects for a data grid. Each entry point first deserializes the
 * description into DeclaredTableDocument. It then gets or creates the stored table document and
 * declares a row class whose properties Col0..ColN follow the field types. Next it generates a
 * script function that fills instances of that class, executes that declaration, and executes a
 * call to the function to get the result. Every generator reads DeclaredTableDocument, so that
 * property must be set first. The singleton keeps the session and the class-source cache alive
 * from one call to the next.
 */
using System.Linq;
using System.Collections.Generic;
using AlroRia.Spreadsheet.Formats;
using Raven.Imports.Newtonsoft.Json;
using System.Collections.ObjectModel;

namespace EvriMex.SessionManager
{
    using Roslyn.Scripting.CSharp;
    using System;
    using System.ComponentModel;
    using Roslyn.Scripting;
    using System.Collections;
    using System.Reflection;
    using AlroRia.Spreadsheet.Formats.JsonStructures;


    public class CodeSession
    {


        #region Fields

        /// <summary>
        /// Table store access, used to get or create the stored document for each table being
        /// declared.
        /// </summary>
        BigDataTableDAL bigDataControler;
        static List<String> _GeneratedTypesFromTableName;
        /// <summary>
        /// Maps each table name to the class source last executed for it. DeclareRowClass uses it
        /// to declare a class again only when the generated source has changed.
        /// </summary>
        static Dictionary<String, String> _GeneratedClassSources;
        static CodeSession _Instance;
        Roslyn.Scripting.CSharp.ScriptEngine _engine;
        /// <summary>
        /// Keeps every declaration executed through it, with this object as host. Classes and
        /// functions generated by earlier calls stay usable in later ones.
        /// </summary>
        Roslyn.Scripting.Session _session;
        JsonTableDocument _declaredTableDocument;
        /// <summary>
        /// The table being processed. Entry points set it before any generator runs.
        /// ClassGenerator, GetNewRowItemFunction, GetNewRowItemSourceCode, TableTypeName and
        /// ColumnInfoProvider all read it.
        /// </summary>
        JsonTableDocument DeclaredTableDocument
        {
            get { return _declaredTableDocument; }
            set { _declaredTableDocument = value; }
        }
        #endregion

        #region Ctor
        /// <summary>
        /// Private, so instances come only from Instance. The session is created before
        /// AddReferences runs, because AddReferences registers assemblies and namespaces on both
        /// the engine and the session.
        /// </summary>
        CodeSession()
        {
            _GeneratedTypesFromTableName = new List<String>();
            _GeneratedClassSources = new Dictionary<String, String>();
            bigDataControler = new BigDataTableDAL();

            _engine = new ScriptEngine();
            _session = _engine.CreateSession<CodeSession>(this);
            AddReferences();
        }
        #endregion

        /// <summary>
        /// Importation des namespace nécessaire à la création dynamique des données des tables sur l'espace de travail
        /// </summary>
        void AddReferences()
        {
            //On Ajoute les assemblies requises pour le scrit, par défault le script n'utilisera pas d'assemblie ajoutées
            Assembly[] assemblies = new[]
                    {
                        typeof (Console).Assembly,
                        typeof(ObservableCollection<>).Assembly,
                        typeof(IDictionary).Assembly,
                        typeof(IEnumerable<>).Assembly,
                        typeof(IQueryable).Assembly,
                        this.GetType().Assembly,
                        typeof(INotifyPropertyChanged).Assembly
                    };
            // These references and the namespace imports below let generated sources use
            // ObservableCollection, Dictionary, LINQ and INotifyPropertyChanged without
            // qualification.
            assemblies.ToList().ForEach(asm => _engine.AddReference(asm));

            //--on importe les namespaces etant necessaires pour la generation dynamique des classes des tables
            string[] namespaces = new[] { "System", "System.Linq", "System.Collections", "System.Collections.Generic", "System.ComponentModel", "System.Collections.ObjectModel" };
            namespaces.ToList().ForEach(ns => _engine.ImportNamespace(ns));

            // ---on ajoute les références pour la session
            assemblies = new[]
                    {
                        typeof (Console).Assembly,
                        typeof(IDictionary).Assembly,
                        typeof(IEnumerable<>).Assembly,
                        typeof(IQueryable).Assembly,
                        this.GetType().Assembly,
                        typeof(INotifyPropertyChanged).Assembly
                    };
            assemblies.ToList().ForEach(asm => _session.AddReference(asm));
            namespaces = new[] { "System", "System.Linq", "System.Collections", "System.Collections.Generic", "System.ComponentModel", "System.Collections.ObjectModel" };
            namespaces.ToList().ForEach(ns => _session.ImportNamespace(ns));

        }

        /// <summary>
        /// Runs the given code in the shared session and returns what the session yields for it.
        /// Row classes and functions declared earlier are visible to that code.
        /// </summary>
        public object Execute(string code)
        {
            return _session.Execute(code);
        }

        public void ImportNamespace(string ns)
        {
            _session.ImportNamespace(ns);
        }

        /// <summary>
        /// The first access builds the engine, the session and the store connection. Later accesses
        /// return the same object, so declarations build up in a single script session.
        /// </summary>
        public static CodeSession Instance
        {
            get
            {
                #region Singleton
                if (_Instance == null)
                    _Instance = new CodeSession();
                #endregion
                return _Instance;
            }
        }


        #region private methods
        /// <summary>
        /// Builds the row class source. For a table Sales with field types number, date and text,
        /// it yields public class Sales with a double Col0, a DateTime Col1 and a string Col2. The
        /// text field becomes a string through the default case. The class also gets an empty
        /// constructor and the members from InotifyPropertyChangedMethof.
        /// </summary>
        string ClassGenerator()
        {
            //--on importe les namespaces etant necessaires pour la generation dynamique des classes des tables
            string strTypeName = this.TableTypeName();
            string strClassGenerator = "using System; using System.ComponentModel;";
            strClassGenerator += "public class " + strTypeName + " :INotifyPropertyChanged ";
            strClassGenerator += "{";
            strClassGenerator += "public " + strTypeName + "(){} ";
            //--Génération des variables d'instances sous la forme Col0, Col1 ... Coln
            int i = 0;
            // Property names come from field position, not field Id. ColumnInfoProvider gives the
            // mapping back to the Ids.
            foreach (JsonTableField JsonTableFormatField in this.DeclaredTableDocument.CurrentTable.TableFields)
            {
                switch (JsonTableFormatField.Type)
                {
                    case "number":
                        strClassGenerator += "public double " + "Col" + i + " { get; set; } ";
                        break;
                    case "date":
                        strClassGenerator += "public DateTime " + "Col" + i + " { get; set; } ";
                        break;
                    case "string":
                        strClassGenerator += "public string " + "Col" + i + " { get; set; } ";
                        break;
                    default:
                        strClassGenerator += "public string " + "Col" + i + " { get; set; } ";
                        break;
                }
                i++;
            }

            strClassGenerator += InotifyPropertyChangedMethof();
            strClassGenerator += "}";
            return strClassGenerator;
        }
        string InotifyPropertyChangedMethof()
        {
            // Generates the PropertyChanged event and a helper that raises it, so the class meets
            // INotifyPropertyChanged. The caller's cast in GetNewRowItem depends on this.
            string strNotifyPropertyChanged = "private void NotifyPropertyChanged(string propertyName)";
            strNotifyPropertyChanged += "{";
            strNotifyPropertyChanged += "         PropertyChangedEventHandler handler = PropertyChanged; ";
            strNotifyPropertyChanged += "          if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));";
            strNotifyPropertyChanged += "} ";
            strNotifyPropertyChanged += "public event PropertyChangedEventHandler PropertyChanged;";
            return strNotifyPropertyChanged;
        }

        /// <summary>
        /// Génération du code source de la méthode permettant de récupérer les données de la grille
        /// </summary>
        public string GetGridRowContentMethodGenerator(JsonDataTableFormat JsonTableDefinition)
        {
            //--Génération du code permettant de récupérer les données permettant de remplir les colonnes de la grille
            string codeToExecute = "ObservableCollection<object> GetDataGridContent()";
            codeToExecute += " { ";
            codeToExecute += "ObservableCollection<object> aTestList = new ObservableCollection<object>();";
            // One declaration and one Add are emitted per row. With zero rows, the function
            // returns an empty collection.
            for (int rowIndex = 0; rowIndex < JsonTableDefinition.NumberOfRows; rowIndex++)
            {
                var divideRowContent = JsonTableDefinition.GetRow(rowIndex);
                // The row index makes each variable name unique, because all rows are declared in
                // the same function body.
                string strInstanceName = " aNewRowItem" + rowIndex;
                codeToExecute += this.GetNewRowItemSourceCode(strInstanceName, JsonTableDefinition, divideRowContent);
                codeToExecute += "aTestList.Add(" + strInstanceName + ");";
            }
            codeToExecute += "return aTestList;";
            codeToExecute += "}";
            return codeToExecute;
        }


        /// <summary>
        /// Builds a GetNewGridRow function that returns one row of generated sample values, one per
        /// declared field and in field order.
        /// </summary>
        string GetNewRowItemFunction(JsonDataTableFormat JsonTableDefinition)
        {
            string strFunctionScript = TableTypeName() + " GetNewGridRow()";
            strFunctionScript += "{";
            List<Object> rowData = new List<object>();
            // The seed is the current second (0 to 59), so calls made within the same second
            // produce the same values.
            Random rand = new Random(DateTime.Now.Second);
            foreach (JsonTableField JsonTableFormatField in this.DeclaredTableDocument.CurrentTable.TableFields)
            {
                switch (JsonTableFormatField.Type)
                {
                    case "number":
                        // An int from 0 to 1999, written into the double column by
                        // ToScriptDoubleLiteral.
                        rowData.Add(rand.Next(2000));
                        break;
                    case "date":
                        // The current time plus 0 to 9999 hours.
                        rowData.Add(DateTime.Now.AddHours(rand.Next(10000)));
                        break;
                    case "string":
                        rowData.Add("Random string " + rand.Next(2000));
                        break;
                    default:
                        rowData.Add("Random string " + rand.Next(2000));
                        break;
                }
            }
            strFunctionScript += GetNewRowItemSourceCode("NewRowItem", JsonTableDefinition, rowData);
            strFunctionScript += "return NewRowItem;";
            strFunctionScript += "}";
            return strFunctionScript;
        }


        /// <summary>
        /// Produces a declaration of the row object followed by one assignment per column. The loop
        /// runs to NumberOfColumns, so both TableFields and rowData need at least that many
        /// entries, or indexing fails.
        /// </summary>
        string GetNewRowItemSourceCode(string strNewRowItemName, JsonDataTableFormat JsonTableDefinition, List<object> rowData)
        {
            string strTypeName = TableTypeName();
            string strNewRowItemInstanciation = strTypeName + " " + strNewRowItemName + " = new " + strTypeName + "();";
            for (int i = 0; i < JsonTableDefinition.NumberOfColumns; i++)
            {
                switch (DeclaredTableDocument.CurrentTable.TableFields[i].Type)
                {
                    case "number":
                        // A value of 3.5 yields "X.Col0=3.5;". Null yields 0.
                        if (rowData[i] != null)
                            strNewRowItemInstanciation += strNewRowItemName + ".Col" + i + "=" + ToScriptDoubleLiteral(rowData[i]) + ";";
                        else
                            //--La valeur n'a pas encore été spécifiée dans la table on initialise à 0
                            strNewRowItemInstanciation += strNewRowItemName + ".Col" + i + "= 0;";
                        break;
                    case "date":
                        // The value is written as invariant-culture text and parsed back with the
                        // invariant culture. A DateTime therefore keeps its value to the second.
                        if (rowData[i] != null)
                            strNewRowItemInstanciation += strNewRowItemName + ".Col" + i + "= DateTime.Parse(" + ToScriptStringLiteral(rowData[i]) + ",System.Globalization.CultureInfo.InvariantCulture);";
                        else
                            strNewRowItemInstanciation += strNewRowItemName + ".Col" + i + "= default(DateTime);";
                        break;
                    case "string":
                        // There is no null check here. Convert.ToString turns null into an empty
                        // string, so the property gets @"".
                        strNewRowItemInstanciation += strNewRowItemName + ".Col" + i + "=" + ToScriptStringLiteral(rowData[i]) + ";";
                        break;
                    default:
                        //--Gestion des erreurs
                        //--On converti tout de même(ca devrait être des strings pour la plupart)
                        if (rowData[i] != null)
                            strNewRowItemInstanciation += strNewRowItemName + ".Col" + i + "=" + ToScriptStringLiteral(rowData[i]) + ";";
                        else
                            strNewRowItemInstanciation += strNewRowItemName + ".Col" + i + "= \"\";";
                        break;
                }
            }
            return strNewRowItemInstanciation;
        }

        /// <summary>
        /// Checks the table name with CSharpCodeProvider.IsValidIdentifier. Names such as "Sales
        /// 2014" or the keyword "class" throw ArgumentException, and so does a null name. This
        /// check keeps the name from breaking the generated class and variable declarations.
        /// </summary>
        string TableTypeName()
        {
            string name = this.DeclaredTableDocument.CurrentTable.Name;
            using (var provider = new Microsoft.CSharp.CSharpCodeProvider())
            {
                if (name == null || !provider.IsValidIdentifier(name))
                    throw new ArgumentException("Invalid table name: " + name);
            }
            return name;
        }

        string ToScriptDoubleLiteral(object value)
        {
            // Uses round-trip formatting with the invariant culture, so the decimal separator is
            // always '.'. For example, 1234.5 becomes 1234.5. A value that cannot convert to
            // double throws.
            return Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture).ToString("R", System.Globalization.CultureInfo.InvariantCulture);
        }

        string ToScriptStringLiteral(object value)
        {
            // Produces a verbatim literal with double quotes doubled. For example, He said "hi"
            // becomes @"He said ""hi""", and backslashes stay literal.
            return "@\"" + Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture).Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Builds GetColumnInfoProvider, which maps each generated property name to its field Id,
        /// such as Col0 to the first field's Id. Keys are unique by position.
        /// </summary>
        public string ColumnInfoProvider()
        {
            string strColumnInfoProvider = "Dictionary<string,string> GetColumnInfoProvider()";
            strColumnInfoProvider += "{";
            strColumnInfoProvider += "      Dictionary<string,string> columnMapping = new Dictionary<string,string>();";
            int i = 0;
            foreach (JsonTableField JsonTableFormatField in this.DeclaredTableDocument.CurrentTable.TableFields)
            {
                strColumnInfoProvider += "      columnMapping.Add(\"Col" + i + "\", " + ToScriptStringLiteral(JsonTableFormatField.Id) + ");";
                i++;
            }
            strColumnInfoProvider += "      return columnMapping;";
            strColumnInfoProvider += "}";
            return strColumnInfoProvider;
        }

        #endregion


        /// <summary>
        /// Needs DeclaredTableDocument to be set already, by GetNewRowItem or
        /// GetDataGridRowsExternal. The function is declared first and then called in a separate
        /// execution.
        /// </summary>
        public Dictionary<string, string> GetDataGridColumnsNames()
        {
            this._session.Execute(ColumnInfoProvider());
            var colinfo = this._session.Execute("GetColumnInfoProvider();");
            return (Dictionary<string, string>)colinfo;
        }

        /// <summary>
        /// Retrieves a newly created Row item instance matching with the columns of the grid. 
        /// The instance also match with the given JsonTable definition.
        /// </summary>
        /// <param name="JsonTableDefinition">Definition of the table</param>
        /// <returns>The new instance matching the grid column definition</returns>
        public INotifyPropertyChanged GetNewRowItem(JsonDataTableFormat JsonTableDefinition)
        {
            
            // TableDescription holds the table document as JSON. Its fields drive every generator
            // below.
            JsonTableDocument TableDocument = JsonConvert.DeserializeObject<JsonTableDocument>(JsonTableDefinition.TableDescription);
            this.DeclaredTableDocument = TableDocument;            

                JsonTableDocument cachedTableDocument = this.bigDataControler.GetOrCreate(TableDocument);

                // Must come before the function is declared, because that function's source names
                // the row class.
                this.DeclareRowClass(TableDocument.CurrentTable.Name);

                //--Création d'une nouvelle instance de type Ligne dans la session
                this._session.Execute(this.GetNewRowItemFunction(JsonTableDefinition));
                //--Récupération de la nouvelle instance de type Ligne
                var NewRowItem = (INotifyPropertyChanged)this._session.Execute("GetNewGridRow();");
                return NewRowItem;
            
        }


        /// <summary>
        /// Declares the row class of the table in the session, again whenever the fields of the
        /// table name differ from those of the class last declared for that name.
        /// </summary>
        void DeclareRowClass(string tableName)
        {
            // Generating the source each time and comparing it as a string lets a table whose
            // fields changed under the same name get its class declared again. Identical source is
            // skipped.
            string classSource = this.ClassGenerator();
            string declaredSource;
            if (!CodeSession._GeneratedClassSources.TryGetValue(tableName, out declaredSource) || declaredSource != classSource)
            {
                //--Génération de la classe permettant de contenir les données par lignes
                this._session.Execute(classSource);
                // The cache is updated only after Execute returns. If a declaration throws, the
                // cached source stays as it was, and the next call tries again.
                CodeSession._GeneratedClassSources[tableName] = classSource;
                //--la classe a été ajoutée donc on créer l'entrée
                if (!CodeSession._GeneratedTypesFromTableName.Contains(tableName))
                    CodeSession._GeneratedTypesFromTableName.Add(tableName);
            }
        }

        /// <summary>
        /// Builds every row of the described table as a row object. It uses the same steps as
        /// GetNewRowItem, but the generated function covers all rows.
        /// </summary>
        public ObservableCollection<object> GetDataGridRowsExternal(JsonDataTableFormat JsonTableDefinition)
        {
            JsonTableDocument TableDocument = JsonConvert.DeserializeObject<JsonTableDocument>(JsonTableDefinition.TableDescription);
            this.DeclaredTableDocument = TableDocument;

            JsonTableDocument cachedTableDocument = this.bigDataControler.GetOrCreate(TableDocument);

            this.DeclareRowClass(TableDocument.CurrentTable.Name);

            this._session.Execute(this.GetGridRowContentMethodGenerator(JsonTableDefinition));
            var NewContent = (System.Collections.IEnumerable)this._session.Execute("GetDataGridContent();");
            // GetDataGridContent is generated to return ObservableCollection<object>, which makes
            // this cast valid.
            return (System.Collections.ObjectModel.ObservableCollection<object>)NewContent;
        }
    }
}
