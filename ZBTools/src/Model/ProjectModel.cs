/*
 * Holds the descriptive data of one project: an identifier, a creation time, a name, a file path,
 * a working folder, a temporary folder and a status string. Every member is a plain get/set pair
 * over a private field with no checks, so any value, including null, is stored exactly as given.
 */
using System;

namespace ZBTools.Model {
    public class ProjectModel {

        private String _guid;
        private DateTime _createTime;
        private String _projectName;
        private String _projectPath;
        private String _projectDir;
        private String _tempDir;
        private String _projectStatus;

        public String strGuid {
            get { return _guid; }
            set { _guid = value; }
        }

        public DateTime CreateTime {
            get { return _createTime; }
            set { _createTime = value; }
        }

        public String ProjectName {
            get { return _projectName; }
            set { _projectName = value; }
        }

        public String ProjectPath {
            get { return _projectPath; }
            set { _projectPath = value; }
        }

        public String ProjectDir {
            get { return _projectDir; }
            set { _projectDir = value; }
        }

        public String TempDir {
            get { return _tempDir; }
            set { _tempDir = value; }
        }

        public String ProjectStatus {
            get { return _projectStatus; }
            set { _projectStatus = value; }
        }



    }
}
