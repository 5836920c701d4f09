using UnityEngine;

/// <summary>
/// The game's languages. The saved language is the int value, so the order must not change; N means
/// not read yet.
/// </summary>
public enum LanguageCode
{
	N, AA, AB, AF, AM, AR, AS, AY, AZ, BA, BE, BG, BH, BI, BN, BO, BR, CA, CO, CS, CY, DA, DE, DZ, EL,
	EN, EO, ES, ET, EU, FA, FI, FJ, FO, FR, FY, GA, GD, GL, GN, GU, HA, HI, HE, HR, HU, HY, IA, ID,
	IE, IK, IN, IS, IT, IU, IW, JA, JI, JW, KA, KK, KL, KM, KN, KO, KS, KU, KY, LA, LN, LO, LT, LV,
	MG, MI, MK, ML, MN, MO, MR, MS, MT, MY, NA, NE, NL, NL_BE, NO, OC, OM, OR, PA, PL, PS, PT, QU, RM,
	RN, RO, RO_MO, RU, RU_MO, RW, SA, SD, SG, SH, SI, SK, SL, SM, SN, SO, SQ, SR, SS, ST, SU, SV,
	SV_FI, SW, TA, TE, TG, TH, TI, TK, TL, TN, TO, TR, TS, TT, TW, UG, UK, UR, UZ, VI, VO, WO, XH, YI,
	YO, ZA, ZH, ZH_TW, ZH_HK, ZH_CN, ZH_SG, ZU
}
