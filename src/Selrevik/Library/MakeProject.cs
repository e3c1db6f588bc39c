/*
 * Writes a minimal C# library project file into a new folder named after the project, then adds
 * compile entries by reloading, editing and saving its XML. CreateProject must run before
 * AddProjFile, because it sets the project file path and the Guid. It also turns ProjPath from the
 * save folder into the project folder. Each AddProjFile call rereads and rewrites the whole file.
 */
using System;
using System.IO;
using System.Xml;
namespace Selrevik.Library
{
    /// <summary>
    /// 生成C#项目文件
    /// </summary>
    public class MakeProject
    {
        /// <summary>
        /// Used both in the written text and in the XPath and element creation below, so Compile
        /// elements land in the MSBuild namespace.
        /// </summary>
        private const string MSBuildNamespace = "http://schemas.microsoft.com/developer/msbuild/2003";
        private string _projPath;
        private string _projName;
        private string _guid;
        private string _projFile;

        /// <summary>
        /// 保存目录；CreateProject之后为项目目录，以分隔符结尾
        /// </summary>
        public string ProjPath
        {
            get { return _projPath; }
            set { _projPath = value; }
        }

        /// <summary>
        /// 项目名称，也是项目目录和项目文件的名称
        /// </summary>
        public string ProjName
        {
            get { return _projName; }
            set { _projName = value; }
        }

        /// <summary>
        /// 项目的ProjectGuid，CreateProject之前为null
        /// </summary>
        public string Guid
        {
            get { return _guid; }
        }

        /// <summary>
        /// 在保存目录中建立项目目录和项目文件，已有的项目文件被覆盖
        /// </summary>
        public void CreateProject()
        {
            // For example, ProjPath "C:\out" and ProjName "MyShop" give "C:\out\MyShop".
            string folder = Path.Combine( _projPath, _projName );
            // CreateDirectory does nothing if the folder already exists, so repeating a project
            // name reuses the folder.
            Directory.CreateDirectory( folder );
            // Format "B" wraps the guid in braces, and ToUpper makes its hex digits capitals.
            _guid = System.Guid.NewGuid().ToString( "B" ).ToUpper();
            _projFile = Path.Combine( folder, _projName + ".csproj" );
            // The first ItemGroup holds references; the second is left empty for AddProjFile.
            File.WriteAllText( _projFile,
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" +
                "<Project DefaultTargets=\"Build\" ToolsVersion=\"4.0\" xmlns=\"" + MSBuildNamespace + "\">\r\n" +
                "  <PropertyGroup>\r\n" +
                "    <Configuration Condition=\" '$(Configuration)' == '' \">Debug</Configuration>\r\n" +
                "    <ProjectGuid>" + _guid + "</ProjectGuid>\r\n" +
                "    <OutputType>Library</OutputType>\r\n" +
                "    <RootNamespace>" + _projName + "</RootNamespace>\r\n" +
                "    <AssemblyName>" + _projName + "</AssemblyName>\r\n" +
                "    <TargetFrameworkVersion>v4.8</TargetFrameworkVersion>\r\n" +
                "    <OutputPath>bin\\$(Configuration)\\</OutputPath>\r\n" +
                "  </PropertyGroup>\r\n" +
                "  <ItemGroup>\r\n" +
                "    <Reference Include=\"System\" />\r\n" +
                "  </ItemGroup>\r\n" +
                "  <ItemGroup>\r\n" +
                "  </ItemGroup>\r\n" +
                "  <Import Project=\"$(MSBuildToolsPath)\\Microsoft.CSharp.targets\" />\r\n" +
                "</Project>\r\n" );
            // ProjPath now ends with a separator, e.g. "C:\out\MyShop\", so callers can append
            // file names directly.
            _projPath = folder + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// 把项目目录中的文件加入项目的编译列表
        /// </summary>
        /// <param name="fileName">相对于项目目录的文件名</param>
        public void AddProjFile( string fileName )
        {
            XmlDocument doc = new XmlDocument();
            // Loads from _projFile, which is null until CreateProject has run.
            doc.Load( _projFile );
            XmlNamespaceManager ns = new XmlNamespaceManager( doc.NameTable );
            ns.AddNamespace( "b", MSBuildNamespace );
            // The second ItemGroup, left empty by CreateProject, holds the Compile entries.
            XmlNode group = doc.SelectNodes( "/b:Project/b:ItemGroup", ns )[1];
            // Without the namespace argument, the element would get an empty xmlns and not be read
            // as part of the project.
            XmlElement compile = doc.CreateElement( "Compile", MSBuildNamespace );
            // The name is not checked, so adding the same file twice gives two Compile entries.
            compile.SetAttribute( "Include", fileName );
            group.AppendChild( compile );
            doc.Save( _projFile );
        }
    }
}
