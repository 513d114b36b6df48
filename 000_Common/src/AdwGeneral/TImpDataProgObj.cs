using Borland.Vcl;

namespace AdwGeneral
{
    /// <summary>
    /// Progress of an import run without a progress form: polled through anaextimp_main
    /// (GetImpProgress, GetFileErrors). Holds up to MAX_FILES files.
    /// </summary>
    public class TImpDataProgObj
    {
        public const int MAX_FILES = 10;
        public int iProgress;
        public int iFileCount;
        public string[] sFilesNames = new string[MAX_FILES];
        public bool[] bImportFilesSuccess = new bool[MAX_FILES];
        public TStringList[] m_ErrMsgLits = new TStringList[MAX_FILES];

        public TImpDataProgObj()
        {
            CleanUp();
        }

        /// <summary>Copies a file's error messages; the file then has an error list even when it is empty.</summary>
        public void AddErrorMsges(int Index, TStringList Errors)
        {
            if (m_ErrMsgLits[Index] == null)
                m_ErrMsgLits[Index] = new TStringList();
            if (Errors != null)
                m_ErrMsgLits[Index].AddStrings(Errors);
        }

        public void AddErrorMsg(int Index, string Msg)
        {
            if (m_ErrMsgLits[Index] == null)
                m_ErrMsgLits[Index] = new TStringList();
            m_ErrMsgLits[Index].Add(Msg);
        }

        public void CleanUp()
        {
            iProgress = 0;
            iFileCount = 0;
            for (int i = 0; i < MAX_FILES; i++)
            {
                sFilesNames[i] = "";
                bImportFilesSuccess[i] = false;
                if (m_ErrMsgLits[i] != null)
                    m_ErrMsgLits[i].Free();
                m_ErrMsgLits[i] = null;
            }
        }

        public void Free()
        {
            CleanUp();
        }
    }
}
