using System.Collections.Generic;
using System.Text;

namespace DataPacker
{
    /// <summary>
    /// 解包表格数据。数据是 UTF-8 文本：一行 "#table 表名" 开始一张表，之后每行是一行数据，单元格以制表符分隔；
    /// 空行和其它以 # 开头的行（注释）被跳过。所有单元格文本去重存入 StringCache，表内容存的是它们的下标。
    /// </summary>
    public class TableUnPacker
    {
        private const string TableHead = "#table ";

        private readonly byte[] _bytes;

        public TableUnPacker(byte[] bytes)
        {
            _bytes = bytes;
        }

        public int TableCount => TableNames.Count;

        public List<string> TableNames { get; } = new List<string>();

        public List<List<List<ushort>>> TableContents { get; } = new List<List<List<ushort>>>();

        public List<string> StringCache { get; } = new List<string>();

        public void UnpackAll()
        {
            TableNames.Clear();
            TableContents.Clear();
            StringCache.Clear();
            var stringIndexes = new Dictionary<string, ushort>();
            List<List<ushort>> table = null;

            string text = Encoding.UTF8.GetString(_bytes).TrimStart('\uFEFF');
            foreach (var rawLine in text.Split('\n'))
            {
                string line = rawLine.TrimEnd('\r');
                if (line.StartsWith(TableHead))
                {
                    table = new List<List<ushort>>();
                    TableNames.Add(line.Substring(TableHead.Length).Trim());
                    TableContents.Add(table);
                    continue;
                }
                if (line.Length == 0 || line.StartsWith("#") || table == null)
                {
                    continue;
                }

                var row = new List<ushort>();
                foreach (var cell in line.Split('\t'))
                {
                    ushort index;
                    if (!stringIndexes.TryGetValue(cell, out index))
                    {
                        index = (ushort)StringCache.Count;
                        stringIndexes.Add(cell, index);
                        StringCache.Add(cell);
                    }
                    row.Add(index);
                }
                table.Add(row);
            }
        }
    }
}
