/*
 * Holds a fixed table of 104 nine-value rows plus one all-zero row, built as an array of this same
 * struct type. Each row's nine values are set only by the nine-argument constructor and read back
 * through getter properties. Init puts the array in the public cgTable field of the instance it is
 * called on, so callers must run Init on that instance before reading cgTable. Every row inside
 * the table keeps cgTable null.
 */
namespace BusinessEngineRules_Helper
{
    /// <summary>
    /// Because this is a struct, copying an instance after Init copies only the cgTable reference,
    /// so both copies share one array. Calling Init on a copy leaves the original's cgTable
    /// unchanged.
    /// </summary>
    public struct chanGuardDefinition
    {
        /// <summary>
        /// First column of each row. In the table it is nonzero for every data row and 0 only in
        /// the last row.
        /// </summary>
        private uint dcg_;
        /// <summary>
        /// The only signed column: it is taken and stored as int, while the other eight are uint.
        /// </summary>
        private int hex_;
        /// <summary>
        /// eq1_ to eq4_ hold up to four values per row. In the table they fill from eq1 onward, and
        /// the nonzero ones rise from slot to slot. Unused slots are 0, so a row with eq2 at 0 also
        /// has eq3 and eq4 at 0.
        /// </summary>
        private uint eq1_;
        private uint eq2_;
        private uint eq3_;
        private uint eq4_;
        private uint inv_;
        /// <summary>
        /// sub_ and kmcSub_ hold the same value in most rows. They differ in eight rows (items[71]
        /// to items[75], items[82], items[83] and items[99]), where sub_ is between 3 and 10 and
        /// kmcSub_ is larger.
        /// </summary>
        private uint sub_;
        private uint kmcSub_;
        
        /// <summary>
        /// Null until Init runs on this instance, and a 105-entry array after that.
        /// </summary>
        public chanGuardDefinition[] cgTable;
        /// <summary>
        /// Builds a new array on every call and replaces cgTable with it. References taken from an
        /// earlier call keep the old array. It reads none of this instance's nine fields, so it
        /// behaves the same on a default instance.
        /// </summary>
        public void Init()
        {
            // There are 105 slots: indices 0 to 103 take data rows and index 104 takes the
            // all-zero row. Any index used below must stay under 105, or the assignment throws
            // IndexOutOfRangeException.
            chanGuardDefinition[] items = new chanGuardDefinition[105];
            // Rows are placed by explicit index, not by source order. For example, items[0] is set
            // after items[1] and items[2], so the index decides where a row lands.
            items[1] = new chanGuardDefinition(25, 5508971, 0, 0, 0, 0, 176, 21, 21);
            items[2] = new chanGuardDefinition(26, 3411411, 566, 0, 0, 0, 237, 22, 22);
            items[0] = new chanGuardDefinition(23, 6557239, 340, 766, 0, 0, 47, 19, 19);
            items[3] = new chanGuardDefinition(31, 4984773, 374, 643, 0, 0, 37, 25, 25);
            items[4] = new chanGuardDefinition(32, 2887037, 0, 0, 0, 0, 51, 26, 26);
            items[5] = new chanGuardDefinition(36, 3935208, 137, 0, 0, 0, 172, 30, 30);
            items[6] = new chanGuardDefinition(43, 6425453, 355, 0, 0, 0, 222, 35, 35);
            items[7] = new chanGuardDefinition(47, 7474680, 375, 707, 0, 0, 23, 39, 39);
            items[8] = new chanGuardDefinition(51, 4852383, 520, 771, 0, 0, 32, 41, 41);
            items[9] = new chanGuardDefinition(53, 6950230, 0, 0, 0, 0, 452, 43, 43);
            items[10] = new chanGuardDefinition(54, 1706363, 405, 675, 0, 0, 133, 44, 44);
            items[11] = new chanGuardDefinition(65, 5639261, 301, 0, 0, 0, 271, 53, 53);
            items[12] = new chanGuardDefinition(71, 5115123, 603, 717, 746, 0, 147, 57, 57);
            items[13] = new chanGuardDefinition(72, 3018315, 470, 701, 0, 0, 245, 58, 58);
            items[14] = new chanGuardDefinition(73, 7211834, 640, 0, 0, 0, 224, 59, 59);
            items[15] = new chanGuardDefinition(74, 1969943, 360, 721, 0, 0, 142, 60, 60);
            items[16] = new chanGuardDefinition(114, 1641430, 327, 615, 0, 0, 136, 76, 76);
            items[17] = new chanGuardDefinition(115, 5836455, 534, 674, 0, 0, 152, 77, 77);
            items[18] = new chanGuardDefinition(116, 397241, 60, 737, 0, 0, 76, 48, 48);
            items[19] = new chanGuardDefinition(122, 2427613, 535, 0, 0, 0, 225, 82, 82);
            items[20] = new chanGuardDefinition(125, 5574384, 173, 0, 0, 0, 107, 85, 85);
            items[21] = new chanGuardDefinition(131, 5049950, 572, 702, 0, 0, 130, 89, 89);
            items[22] = new chanGuardDefinition(132, 2952422, 605, 634, 714, 0, 317, 90, 90);
            items[23] = new chanGuardDefinition(134, 1904058, 273, 0, 0, 0, 223, 92, 92);
            items[24] = new chanGuardDefinition(143, 6490870, 333, 0, 0, 0, 127, 99, 99);
            items[25] = new chanGuardDefinition(145, 5442474, 525, 0, 0, 0, 274, 101, 101);
            items[26] = new chanGuardDefinition(152, 2820540, 366, 415, 0, 0, 115, 106, 106);
            items[27] = new chanGuardDefinition(155, 5967249, 233, 660, 0, 0, 447, 109, 109);
            items[28] = new chanGuardDefinition(156, 3870505, 517, 741, 0, 0, 171, 110, 110);
            items[29] = new chanGuardDefinition(162, 2558443, 416, 553, 0, 0, 157, 114, 114);
            items[30] = new chanGuardDefinition(165, 5705158, 354, 0, 0, 0, 236, 117, 117);
            items[31] = new chanGuardDefinition(172, 7998403, 57, 0, 0, 0, 36, 122, 122);
            items[32] = new chanGuardDefinition(174, 2297735, 142, 270, 0, 0, 74, 98, 98);
            items[33] = new chanGuardDefinition(205, 6097099, 135, 610, 0, 0, 213, 93, 93);
            items[34] = new chanGuardDefinition(212, 2657965, 253, 0, 0, 0, 356, 138, 138);
            items[35] = new chanGuardDefinition(223, 6589323, 350, 475, 750, 0, 134, 147, 147);
            items[36] = new chanGuardDefinition(225, 5540567, 536, 0, 0, 0, 122, 149, 149);
            items[37] = new chanGuardDefinition(226, 1117677, 104, 557, 0, 0, 117, 68, 68);
            items[38] = new chanGuardDefinition(243, 6459089, 267, 342, 0, 0, 351, 163, 163);
            items[39] = new chanGuardDefinition(244, 4131141, 176, 417, 0, 0, 25, 126, 126);
            items[40] = new chanGuardDefinition(245, 5410701, 370, 554, 0, 0, 72, 165, 165);
            items[41] = new chanGuardDefinition(246, 3312949, 542, 653, 0, 0, 523, 166, 166);
            items[42] = new chanGuardDefinition(251, 3968596, 236, 704, 742, 0, 165, 158, 158);
            items[43] = new chanGuardDefinition(252, 2788763, 661, 0, 0, 0, 462, 170, 170);
            items[44] = new chanGuardDefinition(255, 5933494, 425, 0, 0, 0, 446, 173, 173);
            items[45] = new chanGuardDefinition(261, 7638302, 227, 567, 0, 0, 164, 151, 151);
            items[46] = new chanGuardDefinition(263, 6851548, 213, 736, 0, 0, 135, 139, 139);
            items[47] = new chanGuardDefinition(265, 5180776, 171, 426, 0, 0, 156, 121, 121);
            items[48] = new chanGuardDefinition(266, 3574617, 655, 0, 0, 0, 454, 182, 182);
            items[49] = new chanGuardDefinition(271, 5146959, 427, 510, 762, 0, 65, 185, 185);
            items[50] = new chanGuardDefinition(274, 2001579, 652, 0, 0, 0, 145, 188, 188);
            items[51] = new chanGuardDefinition(306, 7539811, 147, 303, 761, 0, 71, 103, 103);
            items[52] = new chanGuardDefinition(311, 4820366, 330, 456, 561, 0, 344, 201, 201);
            items[53] = new chanGuardDefinition(315, 5868315, 321, 673, 0, 0, 234, 205, 205);
            items[54] = new chanGuardDefinition(325, 5606220, 550, 626, 0, 0, 526, 213, 213);
            items[55] = new chanGuardDefinition(331, 5082082, 372, 507, 0, 0, 56, 217, 217);
            items[56] = new chanGuardDefinition(332, 2984282, 433, 552, 0, 0, 455, 218, 218);
            items[57] = new chanGuardDefinition(343, 1412669, 324, 570, 0, 0, 161, 212, 212);
            items[58] = new chanGuardDefinition(346, 3378350, 616, 635, 724, 0, 254, 230, 230);
            items[59] = new chanGuardDefinition(351, 4951736, 353, 435, 0, 0, 243, 233, 233);
            items[60] = new chanGuardDefinition(356, 3902101, 521, 0, 0, 0, 212, 238, 238);
            items[61] = new chanGuardDefinition(364, 854831, 130, 641, 0, 0, 131, 88, 88);
            items[62] = new chanGuardDefinition(365, 7409493, 107, 0, 0, 0, 125, 71, 71);
            items[63] = new chanGuardDefinition(371, 7900489, 217, 453, 530, 0, 66, 143, 143);
            items[64] = new chanGuardDefinition(411, 7932270, 117, 756, 0, 0, 104, 79, 79);
            items[65] = new chanGuardDefinition(412, 7670073, 127, 441, 711, 0, 143, 87, 87);
            items[66] = new chanGuardDefinition(413, 7145879, 133, 620, 0, 0, 54, 91, 91);
            // This is one of four rows, with items[90], items[94] and items[99], that fill all
            // four eq slots.
            items[67] = new chanGuardDefinition(423, 1870237, 234, 563, 621, 713, 315, 156, 156);
            items[68] = new chanGuardDefinition(431, 2526668, 262, 316, 730, 0, 235, 178, 178);
            items[69] = new chanGuardDefinition(432, 4099426, 276, 326, 0, 0, 67, 190, 190);
            items[70] = new chanGuardDefinition(445, 2395898, 222, 457, 575, 0, 43, 146, 146);
            // This is the first row where sub and kmcSub differ: sub is 3 and kmcSub is 294.
            items[71] = new chanGuardDefinition(446, 3295831, 467, 511, 672, 0, 255, 3, 294);
            items[72] = new chanGuardDefinition(452, 2771705, 524, 765, 0, 0, 53, 5, 298);
            items[73] = new chanGuardDefinition(454, 1723301, 513, 545, 564, 0, 266, 6, 300);
            items[74] = new chanGuardDefinition(455, 5918420, 533, 551, 0, 0, 332, 7, 301);
            items[75] = new chanGuardDefinition(462, 2509486, 472, 623, 725, 0, 252, 8, 306);
            items[76] = new chanGuardDefinition(464, 8162085, 237, 642, 772, 0, 26, 159, 159);
            items[77] = new chanGuardDefinition(465, 3804850, 56, 656, 0, 0, 331, 46, 46);
            items[78] = new chanGuardDefinition(466, 1248987, 144, 666, 0, 0, 363, 100, 100);
            items[79] = new chanGuardDefinition(503, 8063576, 157, 322, 0, 0, 162, 111, 111);
            items[80] = new chanGuardDefinition(506, 1347494, 224, 313, 574, 0, 73, 148, 148);
            items[81] = new chanGuardDefinition(516, 7736212, 67, 720, 0, 0, 276, 55, 55);
            items[82] = new chanGuardDefinition(523, 6638962, 647, 726, 0, 0, 246, 9, 339);
            items[83] = new chanGuardDefinition(526, 3493526, 562, 645, 0, 0, 325, 10, 342);
            items[84] = new chanGuardDefinition(532, 4655955, 161, 345, 0, 0, 324, 113, 113);
            items[85] = new chanGuardDefinition(546, 7965906, 317, 614, 751, 0, 132, 207, 207);
            items[86] = new chanGuardDefinition(606, 7015629, 153, 630, 0, 0, 231, 107, 107);
            items[87] = new chanGuardDefinition(612, 1739975, 254, 314, 706, 0, 346, 172, 172);
            items[88] = new chanGuardDefinition(624, 6163046, 75, 501, 0, 0, 123, 61, 61);
            items[89] = new chanGuardDefinition(627, 8130201, 37, 560, 0, 0, 31, 31, 31);
            items[90] = new chanGuardDefinition(631, 5016185, 231, 504, 636, 745, 153, 153, 153);
            items[91] = new chanGuardDefinition(632, 6623148, 123, 657, 0, 0, 75, 83, 83);
            items[92] = new chanGuardDefinition(565, 7441129, 307, 362, 0, 0, 150, 199, 199);
            items[93] = new chanGuardDefinition(654, 6753434, 163, 460, 607, 0, 312, 115, 115);
            items[94] = new chanGuardDefinition(662, 6785318, 363, 436, 443, 444, 144, 243, 243);
            items[95] = new chanGuardDefinition(664, 1280871, 344, 471, 715, 0, 311, 228, 228);
            items[96] = new chanGuardDefinition(703, 724597, 150, 256, 0, 0, 307, 104, 104);
            items[97] = new chanGuardDefinition(712, 4000371, 136, 502, 0, 0, 114, 94, 94);
            items[98] = new chanGuardDefinition(723, 6065388, 235, 611, 671, 0, 262, 157, 157);
            items[99] = new chanGuardDefinition(731, 7491366, 447, 473, 474, 744, 155, 4, 295);
            items[100] = new chanGuardDefinition(732, 1509559, 164, 207, 0, 0, 227, 116, 116);
            items[101] = new chanGuardDefinition(734, 3542757, 66, 0, 0, 0, 217, 54, 54);
            items[102] = new chanGuardDefinition(743, 2723638, 312, 515, 663, 0, 163, 202, 202);
            items[103] = new chanGuardDefinition(754, 4065502, 76, 203, 0, 0, 60, 62, 62);
            // In this trailing row every column is 0, so it equals default(chanGuardDefinition)
            // field for field. It is why the array length is 105 rather than 104.
            items[104] = new chanGuardDefinition(0, 0, 0, 0, 0, 0, 0, 0, 0);
            // The array is published only after every slot has been filled.
            this.cgTable = items;
        }

        /// <summary>
        /// Copies the nine arguments as given, with no range checks. It also assigns cgTable, so a
        /// row built here never carries a table of its own.
        /// </summary>
        public chanGuardDefinition(uint dcg, int hex, uint eq1, uint eq2, uint eq3, uint eq4, uint inv, uint sub, uint kmcSub)
        {
            this.dcg_ = dcg;
            this.hex_ = hex;
            this.eq1_ = eq1;
            this.eq2_ = eq2;
            this.eq3_ = eq3;
            this.eq4_ = eq4;
            this.inv_ = inv;
            this.sub_ = sub;
            this.kmcSub_ = kmcSub;
            this.cgTable = null;
        }

        /// <summary>
        /// There are no setters, so a row's values cannot change after construction.
        /// </summary>
        public uint dcg { get { return this.dcg_; } }
        public int hex { get { return this.hex_; } }
        public uint eq1 { get { return this.eq1_; } }
        public uint eq2 { get { return this.eq2_; } }
        public uint eq3 { get { return this.eq3_; } }
        public uint eq4 { get { return this.eq4_; } }
        public uint inv { get { return this.inv_; } }
        public uint sub { get { return this.sub_; } }
        public uint kmcSub { get { return this.kmcSub_; } }
    }
}
