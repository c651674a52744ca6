/*
 * Pairs a language code with its display name. The constructor sets both, and they stay writable
 * afterwards.
 */
namespace ValdaTia.Model
{
    public class Language
    {
        private string _Code;
        public string Code
        {
            get { return _Code; }
            set { _Code = value; }
        }
        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public Language(string code, string name)
        {
            Code = code;
            Name = name;
        }
    }
}
