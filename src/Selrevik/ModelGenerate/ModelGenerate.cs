/*
 * Builds a model project from a set of tables. Callers first set Dbase, nameSpace and SavePath.
 * GenerateModel then creates the project, records its ProjectInfo and writes one class per table
 * through GenerateClass. Each class comes from a template file that is decrypted, then filled with
 * the namespace, the table's Items and its adjusted name. The project field is shared state that
 * GenerateClass relies on, and AddModel creates it on first use.
 */
namespace Selrevik.ModelGenerate {
    
    
    [Selrevik.IGenerate.PlugInfo("ModelGenerate", "1.0.0.0", "Example Author", "http://www.vendor.example", "创建Model实体层")]
    public class ModelGenerate : Selrevik.IGenerate.IModelGenerate {
        
        private Selrevik.DataDom.DataBase dataBase;
        
        private Selrevik.IGenerate.ProjectInfo modelInfo;
        
        private string nameSpaceValue;
        
        private string savePath;
        
        private Selrevik.Library.MakeProject project;
        
        /// <summary>
        /// Resolved once per instance from the parent of the executable's folder, so the template
        /// must exist there when classes are generated.
        /// </summary>
        private string templatePath = System.IO.Path.GetFullPath((System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\..\\Template\\Project\\Model.selrevik"));
        
        public ModelGenerate() {
        }
        
        public Selrevik.DataDom.DataBase Dbase {
            set {
                dataBase = value;
            }
        }
        
        public Selrevik.IGenerate.ProjectInfo ModelInfo {
            get {
                return modelInfo;
            }
        }
        
        public string nameSpace {
            set {
                nameSpaceValue = value;
            }
        }
        
        public string SavePath {
            set {
                savePath = value;
            }
        }
        
        /// <summary>
        /// Needs savePath, dataBase and nameSpaceValue set beforehand; a null dataBase throws at
        /// the foreach. Each call creates a fresh project and replaces modelInfo.
        /// </summary>
        public void GenerateModel() {
            project = new Selrevik.Library.MakeProject();
            project.ProjPath = savePath;
            project.ProjName = ProtectionHelper.DecodeBase64Unicode("TQBvAGQAZQBsAA==");
            project.CreateProject();
            // ModelInfo stays null until this line runs.
            modelInfo = new Selrevik.IGenerate.ProjectInfo((nameSpaceValue + ProtectionHelper.DecodeBase64Unicode("LgBNAG8AZABlAGwA")), project.ProjPath, project.Guid);
            foreach (Selrevik.DataDom.Table item in dataBase) {
                GenerateClass(item);
            }
        }
        
        public void AddModel(Selrevik.DataDom.Table table) {
            // Before any project exists, the table joins the database and the whole model is
            // generated, which writes every table already held, not just this one.
            if ((project == null)) {
                dataBase = (dataBase ?? new Selrevik.DataDom.DataBase());
                dataBase.Add(table);
                GenerateModel();
            }
            else {
                GenerateClass(table);
            }
        }
        
        /// <summary>
        /// Calling this before GenerateModel or AddModel throws, because project is still null.
        /// </summary>
        public void GenerateClass(Selrevik.DataDom.Table table) {
            // ProjPath is joined without a separator, so it must already end with one. fileName is
            // the same name without the path and is what the project registers.
            string filePath = (project.ProjPath + (table.TableName.Replace(ProtectionHelper.DecodeBase64Unicode("IAA="), ProtectionHelper.DecodeBase64Unicode("XwA=")) + ProtectionHelper.DecodeBase64Unicode("LgBjAHMA")));
            string fileName = (table.TableName.Replace(ProtectionHelper.DecodeBase64Unicode("IAA="), ProtectionHelper.DecodeBase64Unicode("XwA=")) + ProtectionHelper.DecodeBase64Unicode("LgBjAHMA"));
            // The buffer collects template errors through the group and is reused in the catch to
            // write the log.
            Antlr.StringTemplate.IStringTemplateErrorListener errorListener = new Selrevik.IGenerate.ErrorBuffer();
            Antlr.StringTemplate.StringTemplateGroup group = new Antlr.StringTemplate.StringTemplateGroup(ProtectionHelper.DecodeBase64Unicode("UAByAG8AagBlAGMAdAA="));
            group.ErrorListener = errorListener;
            string encryptedTemplate = Selrevik.Library.FileOpeator.ReadFile(templatePath, System.Text.Encoding.Default);
            // The file text is read with the default encoding and decrypted with a fixed key
            // before parsing.
            Antlr.StringTemplate.StringTemplate template = new Antlr.StringTemplate.StringTemplate(group, Selrevik.Library.SelrevikDes.DecryptDES(encryptedTemplate, ProtectionHelper.DecodeBase64Unicode("eAAxAGMAMgB2ADMAYgA0AA==")));
            // These attribute names must match the names the template refers to, or the values
            // never appear.
            template.SetAttribute(ProtectionHelper.DecodeBase64Unicode("TgBhAG0AZQBTAHAAYwA="), nameSpaceValue);
            template.SetAttribute(ProtectionHelper.DecodeBase64Unicode("RgBpAGUAbABkAEwAaQBzAHQA"), table.Items);
            template.SetAttribute(ProtectionHelper.DecodeBase64Unicode("dABhAGIAbABlAG4AYQBtAGUA"), table.TableName.Replace(ProtectionHelper.DecodeBase64Unicode("IAA="), ProtectionHelper.DecodeBase64Unicode("XwA=")));
            // If anything here throws, the class is never added to the project, and the collected
            // errors, that exception last, are saved beside the intended path instead.
            try {
                Selrevik.Library.FileOpeator.Write(template.ToString(), filePath, System.Text.Encoding.Default);
                project.AddProjFile(fileName);
            }
            catch (System.Exception exception) {
                errorListener.Error(filePath, exception);
                // If this log write also fails, the exception leaves GenerateClass.
                Selrevik.Library.FileOpeator.Write(errorListener.ToString(), (filePath + ProtectionHelper.DecodeBase64Unicode("LgB0AHgAdAA=")), System.Text.Encoding.Default);
            }
        }
    }
}
