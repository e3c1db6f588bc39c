/*
 * Holds the name, path and ProjjectGuid string of one generated project. The generator interfaces
 * exchange these objects, each one exposing its own project and receiving those of other layers.
 */
namespace Selrevik.IGenerate
{
    /// <summary>
    /// 项目信息
    /// </summary>
    public class ProjectInfo
    {
        private string _projectname;
        private string _projectpath;
        private string _projectguid;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ProjectName">项目名称</param>
        /// <param name="ProjectPath">项目路径</param>
        /// <param name="ProjectGuid">项目的导航</param>
        public ProjectInfo(string ProjectName,
            string ProjectPath,
            string ProjectGuid)
        {
            // Values are stored as given, including null, and every field can later be replaced
            // through its setter.
            _projectname = ProjectName;
            _projectpath = ProjectPath;
            _projectguid = ProjectGuid;
        }

        /// <summary>
        /// 项目名称
        /// </summary>
        public string ProjectName
        {
            get { return _projectname; }
            set { _projectname = value; }
        }

        /// <summary>
        /// 项目路径
        /// </summary>
        public string ProjectPath
        {
            get { return _projectpath; }
            set { _projectpath = value; }
        }

        /// <summary>
        /// 项目导航
        /// </summary>
        public string ProjjectGuid
        {
            get { return _projectguid; }
            set { _projectguid = value; }
        }

        /// <summary>
        /// Returns only the project name, so a project named Model prints as Model, and the result
        /// is null when the name is null.
        /// </summary>
        public override string ToString()
        {
            return _projectname;
        }
    }
}
