/*
 * Holds a fixed lookup table of 104 numeric rows followed by an all-zero row, with nine integers
 * per row: dcg, hex, up to four eq values, inv, sub and kmcSub. The struct is both the row type
 * and the holder of the table. Building a value with the nine-argument constructor gives one
 * read-only row, while calling Init on a value fills that value's public cgTable array with every
 * row. Callers have to run Init before reading cgTable, because a default value leaves that
 * reference null.
 */
using System;

namespace BusinessEngineRules
{
    /// <summary>
    /// As a value type, assigning or passing it copies all nine fields and the cgTable reference.
    /// Copies share the same array, but a later Init on one copy replaces only that copy's
    /// reference.
    /// </summary>
    struct chanGuardDefinition
    {
        /// <summary>
        /// Backing fields for the nine row values are written only by the nine-argument
        /// constructor, so a row cannot change once it is built.
        /// </summary>
        private UInt32 dcg_;
        /// <summary>
        /// hex is the only signed column. Every filled row stores a positive value in it, and the
        /// trailing row stores 0.
        /// </summary>
        private Int32 hex_;
        /// <summary>
        /// Across the table, nonzero eq values fill eq1 first, then eq2, eq3 and eq4 in order.
        /// Zeros appear only after the last used slot, and the used values rise within a row; for
        /// example, LID holds 603, 717, 746, 0.
        /// </summary>
        private UInt32 eq1_;
        private UInt32 eq2_;
        private UInt32 eq3_;
        private UInt32 eq4_;
        private UInt32 inv_;
        /// <summary>
        /// sub and kmcSub hold the same number in every row except IF, ID, HR, FS, FR, CP, CH and
        /// N. In those eight rows sub is a small value from 3 to 10, each used once, and kmcSub is
        /// much larger.
        /// </summary>
        private UInt32 sub_;
        private UInt32 kmcSub_;
        /// <summary>
        /// This field is public and mutable. The table can be reached only through the value Init
        /// ran on, or through a copy taken after that call, and any holder can replace the array or
        /// overwrite its slots.
        /// </summary>
        public chanGuardDefinition[] cgTable;
        /// <summary>
        /// Each call builds a fresh array by constructing each row with the nine-argument
        /// constructor and storing it at the next index. The array is published in one assignment
        /// at the end, so cgTable does not point at it until all 105 slots are set. Earlier
        /// references to a previous table keep seeing the old array.
        /// </summary>
        public void Init()
        {
            // The size 105 covers indices 0 through 104 written below. A write to index 105 or
            // beyond throws IndexOutOfRangeException, so adding a row needs a larger count here.
            chanGuardDefinition[] temp = new chanGuardDefinition[105];
            // Arguments are in the order dcg, hex, eq1, eq2, eq3, eq4, inv, sub, kmcSub. For NOT
            // that gives dcg 23, hex 6557239, eq1 340, eq2 766, eq3 and eq4 zero, inv 47, and sub
            // and kmcSub both 19.
            chanGuardDefinition NOT = new chanGuardDefinition(23, 6557239, 340, 766, 0, 0, 47, 19, 19);
            temp[0] = NOT;
            // NEW, MSG and MAX are the only filled rows whose four eq slots are all zero.
            chanGuardDefinition NEW = new chanGuardDefinition(25, 5508971, 0, 0, 0, 0, 176, 21, 21);
            temp[1] = NEW;
            chanGuardDefinition NET = new chanGuardDefinition(26, 3411411, 566, 0, 0, 0, 237, 22, 22);
            temp[2] = NET;
            chanGuardDefinition NAC = new chanGuardDefinition(31, 4984773, 374, 643, 0, 0, 37, 25, 25);
            temp[3] = NAC;
            chanGuardDefinition MSG = new chanGuardDefinition(32, 2887037, 0, 0, 0, 0, 51, 26, 26);
            temp[4] = MSG;
            chanGuardDefinition MOD = new chanGuardDefinition(36, 3935208, 137, 0, 0, 0, 172, 30, 30);
            temp[5] = MOD;
            chanGuardDefinition MOB = new chanGuardDefinition(43, 6425453, 355, 0, 0, 0, 222, 35, 35);
            temp[6] = MOB;
            chanGuardDefinition MNP = new chanGuardDefinition(47, 7474680, 375, 707, 0, 0, 23, 39, 39);
            temp[7] = MNP;
            chanGuardDefinition MIN = new chanGuardDefinition(51, 4852383, 520, 771, 0, 0, 32, 41, 41);
            temp[8] = MIN;
            chanGuardDefinition MAX = new chanGuardDefinition(53, 6950230, 0, 0, 0, 0, 452, 43, 43);
            temp[9] = MAX;
            chanGuardDefinition MAP = new chanGuardDefinition(54, 1706363, 405, 675, 0, 0, 133, 44, 44);
            temp[10] = MAP;
            chanGuardDefinition LVL = new chanGuardDefinition(65, 5639261, 301, 0, 0, 0, 271, 53, 53);
            temp[11] = LVL;
            chanGuardDefinition LID = new chanGuardDefinition(71, 5115123, 603, 717, 746, 0, 147, 57, 57);
            temp[12] = LID;
            chanGuardDefinition LET = new chanGuardDefinition(72, 3018315, 470, 701, 0, 0, 245, 58, 58);
            temp[13] = LET;
            chanGuardDefinition LEN = new chanGuardDefinition(73, 7211834, 640, 0, 0, 0, 224, 59, 59);
            temp[14] = LEN;
            chanGuardDefinition LED = new chanGuardDefinition(74, 1969943, 360, 721, 0, 0, 142, 60, 60);
            temp[15] = LED;
            chanGuardDefinition LCD = new chanGuardDefinition(114, 1641430, 327, 615, 0, 0, 136, 76, 76);
            temp[16] = LCD;
            chanGuardDefinition KEY = new chanGuardDefinition(115, 5836455, 534, 674, 0, 0, 152, 77, 77);
            temp[17] = KEY;
            chanGuardDefinition INT = new chanGuardDefinition(116, 397241, 60, 737, 0, 0, 76, 48, 48);
            temp[18] = INT;
            chanGuardDefinition IDX = new chanGuardDefinition(122, 2427613, 535, 0, 0, 0, 225, 82, 82);
            temp[19] = IDX;
            chanGuardDefinition GRP = new chanGuardDefinition(125, 5574384, 173, 0, 0, 0, 107, 85, 85);
            temp[20] = GRP;
            chanGuardDefinition GET = new chanGuardDefinition(131, 5049950, 572, 702, 0, 0, 130, 89, 89);
            temp[21] = GET;
            chanGuardDefinition GAP = new chanGuardDefinition(132, 2952422, 605, 634, 714, 0, 317, 90, 90);
            temp[22] = GAP;
            chanGuardDefinition FOR = new chanGuardDefinition(134, 1904058, 273, 0, 0, 0, 223, 92, 92);
            temp[23] = FOR;
            chanGuardDefinition FLD = new chanGuardDefinition(143, 6490870, 333, 0, 0, 0, 127, 99, 99);
            temp[24] = FLD;
            chanGuardDefinition ESN = new chanGuardDefinition(145, 5442474, 525, 0, 0, 0, 274, 101, 101);
            temp[25] = ESN;
            chanGuardDefinition ESK = new chanGuardDefinition(152, 2820540, 366, 415, 0, 0, 115, 106, 106);
            temp[26] = ESK;
            chanGuardDefinition ERR = new chanGuardDefinition(155, 5967249, 233, 660, 0, 0, 447, 109, 109);
            temp[27] = ERR;
            chanGuardDefinition ENG = new chanGuardDefinition(156, 3870505, 517, 741, 0, 0, 171, 110, 110);
            temp[28] = ENG;
            chanGuardDefinition ENC = new chanGuardDefinition(162, 2558443, 416, 553, 0, 0, 157, 114, 114);
            temp[29] = ENC;
            chanGuardDefinition EBT = new chanGuardDefinition(165, 5705158, 354, 0, 0, 0, 236, 117, 117);
            temp[30] = EBT;
            chanGuardDefinition DOC = new chanGuardDefinition(172, 7998403, 57, 0, 0, 0, 36, 122, 122);
            temp[31] = DOC;
            chanGuardDefinition DLL = new chanGuardDefinition(174, 2297735, 142, 270, 0, 0, 74, 98, 98);
            temp[32] = DLL;
            chanGuardDefinition DIS = new chanGuardDefinition(205, 6097099, 135, 610, 0, 0, 213, 93, 93);
            temp[33] = DIS;
            chanGuardDefinition DEF = new chanGuardDefinition(212, 2657965, 253, 0, 0, 0, 356, 138, 138);
            temp[34] = DEF;
            chanGuardDefinition DCS = new chanGuardDefinition(223, 6589323, 350, 475, 750, 0, 134, 147, 147);
            temp[35] = DCS;
            chanGuardDefinition DBL = new chanGuardDefinition(225, 5540567, 536, 0, 0, 0, 122, 149, 149);
            temp[36] = DBL;
            chanGuardDefinition CUR = new chanGuardDefinition(226, 1117677, 104, 557, 0, 0, 117, 68, 68);
            temp[37] = CUR;
            chanGuardDefinition CUE = new chanGuardDefinition(243, 6459089, 267, 342, 0, 0, 351, 163, 163);
            temp[38] = CUE;
            chanGuardDefinition CSV = new chanGuardDefinition(244, 4131141, 176, 417, 0, 0, 25, 126, 126);
            temp[39] = CSV;
            chanGuardDefinition CON = new chanGuardDefinition(245, 5410701, 370, 554, 0, 0, 72, 165, 165);
            temp[40] = CON;
            chanGuardDefinition COM = new chanGuardDefinition(246, 3312949, 542, 653, 0, 0, 523, 166, 166);
            temp[41] = COM;
            chanGuardDefinition CNT = new chanGuardDefinition(251, 3968596, 236, 704, 742, 0, 165, 158, 158);
            temp[42] = CNT;
            chanGuardDefinition CCT = new chanGuardDefinition(252, 2788763, 661, 0, 0, 0, 462, 170, 170);
            temp[43] = CCT;
            chanGuardDefinition CAN = new chanGuardDefinition(255, 5933494, 425, 0, 0, 0, 446, 173, 173);
            temp[44] = CAN;
            chanGuardDefinition BTN = new chanGuardDefinition(261, 7638302, 227, 567, 0, 0, 164, 151, 151);
            temp[45] = BTN;
            chanGuardDefinition BOL = new chanGuardDefinition(263, 6851548, 213, 736, 0, 0, 135, 139, 139);
            temp[46] = BOL;
            chanGuardDefinition AUX = new chanGuardDefinition(265, 5180776, 171, 426, 0, 0, 156, 121, 121);
            temp[47] = AUX;
            chanGuardDefinition ARG = new chanGuardDefinition(266, 3574617, 655, 0, 0, 0, 454, 182, 182);
            temp[48] = ARG;
            chanGuardDefinition AND = new chanGuardDefinition(271, 5146959, 427, 510, 762, 0, 65, 185, 185);
            temp[49] = AND;
            chanGuardDefinition AMP = new chanGuardDefinition(274, 2001579, 652, 0, 0, 0, 145, 188, 188);
            temp[50] = AMP;
            chanGuardDefinition ALT = new chanGuardDefinition(306, 7539811, 147, 303, 761, 0, 71, 103, 103);
            temp[51] = ALT;
            chanGuardDefinition ALM = new chanGuardDefinition(311, 4820366, 330, 456, 561, 0, 344, 201, 201);
            temp[52] = ALM;
            chanGuardDefinition ALC = new chanGuardDefinition(315, 5868315, 321, 673, 0, 0, 234, 205, 205);
            temp[53] = ALC;
            chanGuardDefinition ADD = new chanGuardDefinition(325, 5606220, 550, 626, 0, 0, 526, 213, 213);
            temp[54] = ADD;
            chanGuardDefinition VM = new chanGuardDefinition(331, 5082082, 372, 507, 0, 0, 56, 217, 217);
            temp[55] = VM;
            chanGuardDefinition TX = new chanGuardDefinition(332, 2984282, 433, 552, 0, 0, 455, 218, 218);
            temp[56] = TX;
            chanGuardDefinition TG = new chanGuardDefinition(343, 1412669, 324, 570, 0, 0, 161, 212, 212);
            temp[57] = TG;
            chanGuardDefinition TA = new chanGuardDefinition(346, 3378350, 616, 635, 724, 0, 254, 230, 230);
            temp[58] = TA;
            chanGuardDefinition SP = new chanGuardDefinition(351, 4951736, 353, 435, 0, 0, 243, 233, 233);
            temp[59] = SP;
            chanGuardDefinition SF = new chanGuardDefinition(356, 3902101, 521, 0, 0, 0, 212, 238, 238);
            temp[60] = SF;
            chanGuardDefinition RX = new chanGuardDefinition(364, 854831, 130, 641, 0, 0, 131, 88, 88);
            temp[61] = RX;
            chanGuardDefinition PN = new chanGuardDefinition(365, 7409493, 107, 0, 0, 0, 125, 71, 71);
            temp[62] = PN;
            chanGuardDefinition OS = new chanGuardDefinition(371, 7900489, 217, 453, 530, 0, 66, 143, 143);
            temp[63] = OS;
            chanGuardDefinition OR = new chanGuardDefinition(411, 7932270, 117, 756, 0, 0, 104, 79, 79);
            temp[64] = OR;
            chanGuardDefinition ON = new chanGuardDefinition(412, 7670073, 127, 441, 711, 0, 143, 87, 87);
            temp[65] = ON;
            chanGuardDefinition NC = new chanGuardDefinition(413, 7145879, 133, 620, 0, 0, 54, 91, 91);
            temp[66] = NC;
            // LP is one of four rows, together with AS, V and N, that fill all four eq slots; here
            // they hold 234, 563, 621, 713.
            chanGuardDefinition LP = new chanGuardDefinition(423, 1870237, 234, 563, 621, 713, 315, 156, 156);
            temp[67] = LP;
            chanGuardDefinition IS = new chanGuardDefinition(431, 2526668, 262, 316, 730, 0, 235, 178, 178);
            temp[68] = IS;
            chanGuardDefinition IP = new chanGuardDefinition(432, 4099426, 276, 326, 0, 0, 67, 190, 190);
            temp[69] = IP;
            chanGuardDefinition IN = new chanGuardDefinition(445, 2395898, 222, 457, 575, 0, 43, 146, 146);
            temp[70] = IN;
            // IF is the first row where sub and kmcSub differ: sub is 3 and kmcSub is 294. Every
            // earlier row repeats the same number in both columns.
            chanGuardDefinition IF = new chanGuardDefinition(446, 3295831, 467, 511, 672, 0, 255, 3, 294);
            temp[71] = IF;
            chanGuardDefinition ID = new chanGuardDefinition(452, 2771705, 524, 765, 0, 0, 53, 5, 298);
            temp[72] = ID;
            chanGuardDefinition HR = new chanGuardDefinition(454, 1723301, 513, 545, 564, 0, 266, 6, 300);
            temp[73] = HR;
            chanGuardDefinition FS = new chanGuardDefinition(455, 5918420, 533, 551, 0, 0, 332, 7, 301);
            temp[74] = FS;
            chanGuardDefinition FR = new chanGuardDefinition(462, 2509486, 472, 623, 725, 0, 252, 8, 306);
            temp[75] = FR;
            chanGuardDefinition EX = new chanGuardDefinition(464, 8162085, 237, 642, 772, 0, 26, 159, 159);
            temp[76] = EX;
            chanGuardDefinition EN = new chanGuardDefinition(465, 3804850, 56, 656, 0, 0, 331, 46, 46);
            temp[77] = EN;
            chanGuardDefinition DO = new chanGuardDefinition(466, 1248987, 144, 666, 0, 0, 363, 100, 100);
            temp[78] = DO;
            chanGuardDefinition DI = new chanGuardDefinition(503, 8063576, 157, 322, 0, 0, 162, 111, 111);
            temp[79] = DI;
            chanGuardDefinition DG = new chanGuardDefinition(506, 1347494, 224, 313, 574, 0, 73, 148, 148);
            temp[80] = DG;
            chanGuardDefinition DC = new chanGuardDefinition(516, 7736212, 67, 720, 0, 0, 276, 55, 55);
            temp[81] = DC;
            chanGuardDefinition CP = new chanGuardDefinition(523, 6638962, 647, 726, 0, 0, 246, 9, 339);
            temp[82] = CP;
            chanGuardDefinition CH = new chanGuardDefinition(526, 3493526, 562, 645, 0, 0, 325, 10, 342);
            temp[83] = CH;
            chanGuardDefinition CG = new chanGuardDefinition(532, 4655955, 161, 345, 0, 0, 324, 113, 113);
            temp[84] = CG;
            chanGuardDefinition BY = new chanGuardDefinition(546, 7965906, 317, 614, 751, 0, 132, 207, 207);
            temp[85] = BY;
            chanGuardDefinition BW = new chanGuardDefinition(606, 7015629, 153, 630, 0, 0, 231, 107, 107);
            temp[86] = BW;
            chanGuardDefinition BT = new chanGuardDefinition(612, 1739975, 254, 314, 706, 0, 346, 172, 172);
            temp[87] = BT;
            chanGuardDefinition BL = new chanGuardDefinition(624, 6163046, 75, 501, 0, 0, 123, 61, 61);
            temp[88] = BL;
            chanGuardDefinition AT = new chanGuardDefinition(627, 8130201, 37, 560, 0, 0, 31, 31, 31);
            temp[89] = AT;
            chanGuardDefinition AS = new chanGuardDefinition(631, 5016185, 231, 504, 636, 745, 153, 153, 153);
            temp[90] = AS;
            chanGuardDefinition AR = new chanGuardDefinition(632, 6623148, 123, 657, 0, 0, 75, 83, 83);
            temp[91] = AR;
            // dcg values rise from each row to the next everywhere except around this row: AC's
            // 565 follows AR's 632 and precedes X's 654.
            chanGuardDefinition AC = new chanGuardDefinition(565, 7441129, 307, 362, 0, 0, 150, 199, 199);
            temp[92] = AC;
            chanGuardDefinition X = new chanGuardDefinition(654, 6753434, 163, 460, 607, 0, 312, 115, 115);
            temp[93] = X;
            chanGuardDefinition V = new chanGuardDefinition(662, 6785318, 363, 436, 443, 444, 144, 243, 243);
            temp[94] = V;
            chanGuardDefinition U = new chanGuardDefinition(664, 1280871, 344, 471, 715, 0, 311, 228, 228);
            temp[95] = U;
            chanGuardDefinition T = new chanGuardDefinition(703, 724597, 150, 256, 0, 0, 307, 104, 104);
            temp[96] = T;
            chanGuardDefinition S = new chanGuardDefinition(712, 4000371, 136, 502, 0, 0, 114, 94, 94);
            temp[97] = S;
            chanGuardDefinition P = new chanGuardDefinition(723, 6065388, 235, 611, 671, 0, 262, 157, 157);
            temp[98] = P;
            chanGuardDefinition N = new chanGuardDefinition(731, 7491366, 447, 473, 474, 744, 155, 4, 295);
            temp[99] = N;
            chanGuardDefinition L = new chanGuardDefinition(732, 1509559, 164, 207, 0, 0, 227, 116, 116);
            temp[100] = L;
            chanGuardDefinition I = new chanGuardDefinition(734, 3542757, 66, 0, 0, 0, 217, 54, 54);
            temp[101] = I;
            chanGuardDefinition H = new chanGuardDefinition(743, 2723638, 312, 515, 663, 0, 163, 202, 202);
            temp[102] = H;
            chanGuardDefinition E = new chanGuardDefinition(754, 4065502, 76, 203, 0, 0, 60, 62, 62);
            temp[103] = E;
            // The last slot is the only row that is all zeros. Every filled row above has a
            // nonzero dcg and a nonzero hex, so either column tells this row apart from data rows.
            chanGuardDefinition D = new chanGuardDefinition(0, 0, 0, 0, 0, 0, 0, 0, 0);
            temp[104] = D;
            // Until this line runs, the previous cgTable stays in place; on a default value that
            // is null.
            cgTable = temp;
        }
        /// <summary>
        /// Each argument is copied into its backing field without any range or consistency check,
        /// so a row of all zeros is accepted like any other.
        /// </summary>
        public chanGuardDefinition(UInt32 dcg, Int32 hex, UInt32 eq1, UInt32 eq2, UInt32 eq3, UInt32 eq4, UInt32 inv, UInt32 sub, UInt32 kmcSub)
        {
            dcg_ = dcg;
            hex_ = hex;
            eq1_ = eq1;
            eq2_ = eq2;
            eq3_ = eq3;
            eq4_ = eq4;
            inv_ = inv;
            sub_ = sub;
            kmcSub_ = kmcSub;
        }
        /// <summary>
        /// dcg, like every getter below, only returns its backing field. There are no setters, so a
        /// different value needs a newly constructed row.
        /// </summary>
        public UInt32 dcg
        {
            get { return dcg_;  }
        }
        /// <summary>
        /// This getter returns Int32 while the other eight return UInt32. In C#, adding an int to a
        /// uint widens both to long, so mixing hex with the other columns changes the result type.
        /// </summary>
        public Int32 hex
        {
            get { return hex_; }
        }
        /// <summary>
        /// eq1 is zero only in NEW, MSG, MAX and the trailing row.
        /// </summary>
        public UInt32 eq1
        {
            get { return eq1_; }
        }
        public UInt32 eq2
        {
            get { return eq2_; }
        }
        public UInt32 eq3
        {
            get { return eq3_; }
        }
        /// <summary>
        /// eq3 is nonzero in about a third of the rows, and only where eq1 and eq2 are also
        /// nonzero.
        /// </summary>
        public UInt32 eq4
        {
            // eq4 is nonzero only in LP, AS, V and N.
            get { return eq4_; }
        }
        /// <summary>
        /// inv is nonzero in every filled row, ranging from 23 in MNP to 526 in ADD.
        /// </summary>
        public UInt32 inv
        {
            get { return inv_; }
        }
        /// <summary>
        /// Across filled rows, sub ranges from 3 in IF up to 243 in V.
        /// </summary>
        public UInt32 sub
        {
            get { return sub_; }
        }
        /// <summary>
        /// kmcSub equals sub except in the eight rows listed at the sub field, where it reaches as
        /// high as 342 in CH. Across filled rows it ranges from 19 to 342.
        /// </summary>
        public UInt32 kmcSub
        {
            get { return kmcSub_; }
        }
    }
}
