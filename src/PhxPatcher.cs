/*
 * When SelectTable is asked for GS1 choice text IDs and the language is Language.USA, a Harmony
 * postfix replaces the game's answer. The new answer is built from Config.SelectIdTableGs1Eng. The
 * game's private GS1 info table is used only to find a row position from a scenario and message
 * number. Entries in that table are read by reflection into InfoTableClone, because their element
 * type is handled here only as object. For GS2, a second postfix runs after the game's table
 * initializer and overwrites the private id_table_gs2_u field with a fixed table of three columns.
 * Both patches rely on Harmony filling private fields through parameters whose names start with
 * three underscores.
 */
using System;
using HarmonyLib;
using System.Collections.Generic;

namespace ALRIMEX
{
    // This patch replaces the select_id_table entry in the translator by a custom one. Anything else requires the exact
    // same text IDs and corresponding text entries to come in the exact same order, but that's not the case in English:
    // the elements of the table are not arranged at all the same, and have a different number of options.

    [HarmonyPatch(typeof(SelectTable), "GetSelectTextIds_GS1")]
    public class PatchSelectTable
    {
        /// <summary>
        /// Typed copy of one game info entry, so the search compares plain fields instead of
        /// calling reflection on every check.
        /// </summary>
        public class InfoTableClone
        {
            public readonly byte scenario;
            public readonly ushort message_no;
            /// <summary>
            /// GetSelectTextIdsPatch copies 2 + select_cnt IDs from the matching row, so a value of
            /// 1 yields three IDs.
            /// </summary>
            public readonly byte select_cnt;

            public InfoTableClone(byte scenario, ushort message_no, byte select_cnt)
            {
                this.scenario = scenario;
                this.message_no = message_no;
                this.select_cnt = select_cnt;
            }
        }

        /// <summary>
        /// Output keeps the input order, and that order matters: a list position is later used as
        /// the row index into the ID table. Empty input gives an empty list.
        /// </summary>
        static List<InfoTableClone> ConvertInfoTable(object[] arrInfoTableOrg)
        {
            var result = new List<InfoTableClone>();
            foreach (var itemIt in arrInfoTableOrg)
            {
                // GetField returns null for a missing public field, so GetValue would throw. The
                // unboxing casts also throw unless the field's runtime type is exactly byte,
                // ushort and byte.
                var scenario = (byte)itemIt.GetType().GetField("scenario").GetValue(itemIt);
                var message_no = (ushort)itemIt.GetType().GetField("message_no").GetValue(itemIt);
                var select_cnt = (byte)itemIt.GetType().GetField("select_cnt").GetValue(itemIt);
                result.Add(new InfoTableClone(scenario, message_no, select_cnt));
            }

            return result;
        }

        /// <summary>
        /// Uses the position of the first entry matching both scenario and message_no as the row of
        /// id_table. For example, a match at position 4 with select_cnt 1 returns id_table[4,0],
        /// [4,1] and [4,2]. The row must have at least 2 + select_cnt columns, or the indexing
        /// throws.
        /// </summary>
        static ushort[] GetSelectTextIdsPatch(object[] info_table, ushort[,] id_table, byte scenario, ushort message_no)
        {
            InfoTableClone findedInfo = null;
            // The whole info table is converted again on every call, so each lookup costs time
            // linear in the table's length.
            var infoTableClone = ConvertInfoTable(info_table);
            var findedInfoIndex = 0;
            // The index is declared outside the loop so it still holds the match position after
            // the break. When nothing matches, it ends equal to Count.
            for (; findedInfoIndex < infoTableClone.Count; findedInfoIndex++)
            {
                findedInfo = infoTableClone[findedInfoIndex];
                if (findedInfo.scenario == scenario && findedInfo.message_no == message_no)
                {
                    break;
                }
            }

            ushort[] ret = null;
            // This test decides success, not findedInfo. With no match, findedInfo still holds the
            // last entry, which must not be used.
            if (findedInfoIndex < infoTableClone.Count)
            {
                ret = new ushort[2 + findedInfo.select_cnt];
                for (int i = 0; i < ret.Length; i++)
                {
                    ret[i] = id_table[findedInfoIndex, i];
                }
            }

            // Null when no entry matched; the postfix passes that null on as the method's result.
            return ret;
        }

        /// <summary>
        /// Harmony supplies the original arguments, the original return value by reference, and the
        /// private info_table_gs1 field. The original method has already run, and its result is
        /// replaced only in the branch below.
        /// </summary>
        public static void Postfix(byte scenario, ushort message_no, ref ushort[] __result, object[] ___info_table_gs1)
        {
            // For every other language the original result stays as it is.
            if (GSStatic.global_work_.language == Language.USA)
            {
                __result = GetSelectTextIdsPatch(___info_table_gs1, Config.SelectIdTableGs1Eng, scenario, message_no);
            }
        }
    }

    /// <summary>
    /// As a postfix, the assignment below runs after the original initializer, so that initializer
    /// cannot overwrite it.
    /// </summary>
    [HarmonyPatch(typeof(SelectTable), "InitializeInfotable_GS2")]
    public class PatchSelectTableGs2
    {
        /// <summary>
        /// Unlike PatchSelectTable, this patch does not check the language; it replaces the field
        /// on every initialization.
        /// </summary>
        public static void Postfix(ref ushort[,] ___id_table_gs2_u)
        {
            // Every row has three columns, and rows with only two IDs put 0xFFFF in the third.
            // Rows are positional, so inserting or deleting one shifts every later row. Identical
            // rows still occupy separate positions and must not be merged.
            ___id_table_gs2_u = new ushort[,]
            {
                {  0,  1, 0xFFFF},
                {  2,  3,  4},
                {  5,  6, 0xFFFF},
                {  7,  8, 0xFFFF},
                {  9, 10, 0xFFFF},
                { 11, 12, 0xFFFF},
                { 13, 14, 0xFFFF},
                { 15, 16, 17},
                { 18, 19, 0xFFFF},
                { 20, 21, 0xFFFF},
                { 22, 23, 0xFFFF},
                { 24, 25, 0xFFFF},
                { 26, 27, 28},
                { 29, 30, 0xFFFF},
                { 31, 32, 0xFFFF},
                { 33, 34, 0xFFFF},
                { 35, 36, 0xFFFF},
                { 37, 38, 0xFFFF},
                { 39, 40, 41},
                { 42, 43, 0xFFFF},
                { 44, 45, 0xFFFF},
                {  9, 46, 0xFFFF},
                { 47, 48, 0xFFFF},
                { 49, 50, 0xFFFF},
                { 51, 52, 0xFFFF},
                { 13, 76, 0xFFFF},
                { 54, 55, 56},
                { 57, 58, 0xFFFF},
                { 59, 60, 0xFFFF},
                { 61, 62, 0xFFFF},
                { 63, 64, 0xFFFF},
                { 65, 66, 0xFFFF},
                { 67, 68, 69},
                { 70, 71, 72},
                { 59, 73, 0xFFFF},
                { 59, 73, 0xFFFF},
                { 74, 75, 0xFFFF},
                { 18, 239, 0xFFFF},
                { 18, 239, 0xFFFF},
                { 18, 239, 0xFFFF},
                { 18, 76, 0xFFFF},
                { 77, 78, 0xFFFF},
                { 79, 80, 0xFFFF},
                { 81, 82, 83},
                { 13, 76, 0xFFFF},
                { 13, 76, 0xFFFF},
                { 13, 76, 0xFFFF},
                { 84, 85, 0xFFFF},
                { 86, 87, 0xFFFF},
                { 88, 89, 90},
                { 91, 92, 0xFFFF},
                { 93, 94, 0xFFFF},
                { 95, 96, 0xFFFF},
                { 97, 93, 0xFFFF},
                { 13, 76, 0xFFFF},
                { 13, 53, 0xFFFF},
                { 13, 53, 0xFFFF},
                { 98, 99, 0xFFFF},
                {100,101, 0xFFFF},
                {102,103, 0xFFFF},
                {104,105,106},
                {107,108,109},
                {110,111, 0xFFFF},
                {112,113, 0xFFFF},
                {114,115,116},
                {117,118,119},
                {120,121, 0xFFFF},
                {122,123, 0xFFFF},
                {124,125, 0xFFFF},
                {126,127,128},
                {129,130,131},
                {132,133,134},
                {135,136, 0xFFFF},
                {135,136, 0xFFFF},
                {135,136, 0xFFFF},
                {137,138,139},
                {140,141, 0xFFFF},
                { 57,142, 0xFFFF},
                {143,144,145},
                {146,147, 0xFFFF},
                {148,149, 0xFFFF},
                {150,151, 0xFFFF},
                {152,153, 0xFFFF},
                {154,155, 0xFFFF},
                {156,157, 0xFFFF},
                {202,158, 0xFFFF},
                {159,160,161},
                {162,163,164},
                {165,166,167},
                {168,169,170},
                {171,172, 0xFFFF},
                {173,174, 0xFFFF},
                {175,176, 0xFFFF},
                {177,178,179},
                {180,181, 0xFFFF},
                {180,181, 0xFFFF},
                {182,136,183},
                {184,185, 0xFFFF},
                { 57,186, 0xFFFF},
                {  9, 57, 31},
                {187,188, 0xFFFF},
                {189,190, 0xFFFF},
                { 31, 32, 0xFFFF},
                {  9, 53, 0xFFFF},
                {  9, 53, 0xFFFF},
                { 192,53, 0xFFFF},
                {193,194, 0xFFFF},
                {195,196, 0xFFFF},
                {197,198,199},
                {200,201, 0xFFFF},
                {203,204, 0xFFFF},
                {205,206,207},
                {208,209, 0xFFFF},
                { 32, 31, 0xFFFF},
                {210,211, 0xFFFF},
                {212,213,214},
                {215,216,217},
                {218, 32, 0xFFFF},
                {219,220, 0xFFFF},
                { 57,221, 0xFFFF},
                {222,223, 0xFFFF},
                { 57,224, 0xFFFF},
                {225,226, 0xFFFF},
                {  9, 46, 0xFFFF},
                {181,180, 0xFFFF},
                {  9, 46, 0xFFFF},
                {181,180, 0xFFFF},
                {181,180, 0xFFFF},
                {229,230, 0xFFFF},
                {  9, 46, 0xFFFF},
                {  9, 46, 0xFFFF},
                {136,221, 0xFFFF},
                {136,221, 0xFFFF},
                { 57, 73, 0xFFFF},
                {231,232, 0xFFFF},
                {233,234, 0xFFFF},
                {233,234, 0xFFFF},
                {233,234, 0xFFFF},
                {235,236,227},
                { 45,228, 0xFFFF},
            };
        }
    }
}
