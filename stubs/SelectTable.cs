// Stand-in for the game's table of choice text IDs, which is not rebuilt here: only the members
// that src/ uses, with a few made-up rows standing for the game's own tables.
public class SelectTable
{
    public class SelectInfo
    {
        public byte scenario;
        public ushort message_no;
        public byte select_cnt;

        public SelectInfo(byte scenario, ushort message_no, byte select_cnt)
        {
            this.scenario = scenario;
            this.message_no = message_no;
            this.select_cnt = select_cnt;
        }
    }

    private SelectInfo[] info_table_gs1 =
    {
        new SelectInfo(0, 10, 0),
        new SelectInfo(0, 24, 1),
        new SelectInfo(1, 7, 1),
        new SelectInfo(1, 7, 0),
        new SelectInfo(2, 31, 0)
    };

    // Row i holds the IDs of info_table_gs1's entry i.
    private ushort[,] id_table_gs1 =
    {
        { 1000, 1001, 0xFFFF },
        { 1002, 1003, 1004 },
        { 1005, 1006, 1007 },
        { 1008, 1009, 0xFFFF },
        { 1010, 1011, 0xFFFF }
    };

    private ushort[,] id_table_gs2_u;

    public ushort[] GetSelectTextIds_GS1(byte scenario, ushort message_no)
    {
        for (int row = 0; row < info_table_gs1.Length; row++)
        {
            if (info_table_gs1[row].scenario == scenario && info_table_gs1[row].message_no == message_no)
            {
                var ids = new ushort[2 + info_table_gs1[row].select_cnt];
                for (int i = 0; i < ids.Length; i++)
                {
                    ids[i] = id_table_gs1[row, i];
                }
                return ids;
            }
        }
        return null;
    }

    public void InitializeInfotable_GS2()
    {
        id_table_gs2_u = new ushort[,]
        {
            { 2000, 2001, 0xFFFF },
            { 2002, 2003, 2004 }
        };
    }
}
