/*
 * Row template for the channel table. After the base fields it reads nine string columns in a
 * fixed order: the channel id, two display names, an id column, FValue, and four URIs. The channel
 * id string serves as both EnumString and Comment.
 */
namespace com.bribevex.Common
{
    public class TableTemplateChannel : TableTemplateBase, ITableTemplateEnum
    {
        private string _channelIdString;

        public TableTemplateChannel(int lineIndex) : base(lineIndex) { }

        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);

            // The order of these Parse calls must match the table's column order. Adding a column
            // means adding a Parse or SkipField call at the same position, or every later field
            // shifts by one.
            s.Parse(LineIndex,ref _channelIdString);
            s.Parse(LineIndex, ref ChannelChineseName);
            s.Parse(LineIndex, ref ChannelEnglishName);
            s.Parse(LineIndex, ref YiJieChannelID);
            s.Parse(LineIndex, ref FValue);
            s.Parse(LineIndex, ref PatchVersionDownloadURI);
            s.Parse(LineIndex, ref AfficheDownloadURI);
            s.Parse(LineIndex, ref ServerListDownloadURI);
            s.Parse(LineIndex, ref LogUploadURI);
        }
        
        public string ChannelChineseName;
        public string ChannelEnglishName;
        public string YiJieChannelID;
        public string FValue;
        public string PatchVersionDownloadURI;
        public string AfficheDownloadURI;
        public string ServerListDownloadURI;
        public string LogUploadURI;

        public string EnumString => _channelIdString;
        public string Comment => _channelIdString;
    }
}
