namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    /// <summary>
    /// Language infomation
    /// </summary>
    public class AppLanguage
    {
        string _key;
        string _caption;
        string _flagURL;

        /// <summary>
        /// Language key
        /// </summary>
        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        /// <summary>
        /// Caption is custom display of Language information
        /// </summary>
        public string Caption
        {
            get { return _caption; }
            set { _caption = value; }
        }

        /// <summary>
        /// FlagURL is URL of flag image
        /// </summary>
        public string FlagURL
        {
            get { return _flagURL; }
            set { _flagURL = value; }
        }

        /// <summary>
        /// Formats as "Caption [Key]", so Caption "English" and Key "en" give "English [en]". A
        /// null field prints as empty text.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} [{1}]",this.Caption, this.Key);
        }
    }
}
