/*
 * Spells a money amount as Vietnamese words, such as "Một triệu hai trăm ba mươi bốn ngàn năm trăm
 * đồng chẵn" for 1234500. The public Convert handles the sign and passes the absolute value to the
 * four-argument overload, which splits it into whole units and a rounded fraction. The
 * three-argument overload does the spelling: it lays the number out as a fixed-width string of
 * 3-digit blocks and reads each digit against a lookup table, adding place and scale words. The
 * overloads share no state.
 */
using System;
using OTHTextBox;
using VB = Microsoft.VisualBasic;

namespace LORDELIX.PublicCLS.Classes
{
    public class VND
    {
        /// <summary>
        /// Negative input is spelled from its absolute value and prefixed with "(Âm) ", so -5
        /// becomes "(Âm) Năm đồng chẵn". Zero becomes "Không đồng". The unit word is always "đồng".
        /// </summary>
        public static string Convert(double so)
        {
            string tien = "";
            if (so < 0)
            {
                double soduong = so * -1;
                tien = Convert(soduong, "đồng", "", 0);
                tien = "(Âm) " + tien;
            }
            else
            {
                tien = Convert(so, "đồng", "", 0);
            }
            return tien;
        }

        /// <summary>
        /// SoSoLe sets how many decimal digits are spelled as a second unit. The public entry point
        /// passes 0, so the amount is rounded to whole units (half up). The word "chẵn" is removed only when there is a
        /// remaining fractional part.
        /// </summary>
        private static string Convert(double so, string dvt, string sole, int SoSoLe)
        {
            string chuoi = "";
            string phanle = "";
            // Int gives the whole part. Values from the public entry point are never negative, so
            // this matches truncation.
            double a = Microsoft.VisualBasic.Conversion.Int(so);
            // Rounds the fraction half away from zero to SoSoLe places. With 0 places it is 0 or
            // 1: 12.5 gives a = 12, b = 1, which the carry below turns into 13 ("Mười ba đồng
            // chẵn"), while 12.49 stays 12.
            double b = Math.Round((so - Microsoft.VisualBasic.Conversion.Int(so)), SoSoLe, MidpointRounding.AwayFromZero);
            // Shifts the rounded fraction into a whole count of sub-units; with SoSoLe 2, 0.25
            // becomes 25. With 0 the loop does not run.
            for (int i = 1; i <= SoSoLe; i++)
            {
                b *= 10;
            }
            // A fraction that rounds up to a whole unit carries into the amount.
            if (b >= Math.Pow(10, SoSoLe))
            {
                a += 1;
                b = 0;
            }
            // Whole units are spelled with dvt; sole is only the word used if decimal digits are
            // spelled.
            chuoi = Convert(a, dvt, sole);
            if (b > 0)
            {
                chuoi = Microsoft.VisualBasic.Strings.Replace(chuoi, "chẵn", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                // The sub-unit count is spelled by the same routine with sole as its unit word,
                // and its own "chẵn" is stripped too.
                phanle = Microsoft.VisualBasic.Strings.Replace(Convert(b, sole, ""), "chẵn", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
            }
            else
            {
                phanle = "";
            }
            return chuoi + phanle;
        }

        /// <summary>
        /// Pads the text form into 15 characters. Four 3-digit integer blocks (i = 0 to 3) are
        /// followed by tỷ, triệu, ngàn and no scale word in that order. The point and two decimals
        /// form block i = 4.
        /// </summary>
        private static string Convert(double so, string dvt, string sole)
        {
            int i;
            // Each key character is followed by its word padded to a fixed width, so taking 6
            // characters after InStr's hit and trimming yields the word. Digits 1 to 9 and the
            // scale keys reached by Chr(i + 35) for i = 0 to 3 are looked up this way.
            string bangso = "1một   2hai   3ba    4bốn   5năm   6sáu   7bảy   8tám   9chín  #tỷ    $triệu %ngàn  &      'xu    ";
            string tram = "trăm";
            string muoi = "mươi";
            string muoixx = "mười";
            string lam = "lăm";
            string mot = "mốt";
            string le = "lẻ";
            string chan = "chẵn";
            string khong = "không";
            string chuoi1 = VB.Strings.Trim(VB.CompilerServices.Conversions.ToString(so));
            // An integer prints without a point, so ".00" is added. One decimal digit is padded to
            // two, e.g. "12.5" becomes "12.50".
            int vitri = VB.Strings.InStr(1, chuoi1, ".", VB.CompareMethod.Binary);
            if (vitri > 0)
            {
                string mx1 = VB.Strings.Mid(chuoi1, vitri + 1);
                int mx2 = 2 - VB.Strings.Len(mx1);
                for (i = 1; i <= mx2; i++)
                {
                    chuoi1 += "0";
                }
            }
            else
            {
                chuoi1 += ".00";
            }
            // Right-aligning to 15 characters fixes every block's offset, so the last three
            // characters are the point and the two decimals; 1005 becomes eight spaces then
            // "1005.00".
            chuoi1 = VB.Strings.Right(VB.Strings.Space(15) + chuoi1, 15);
            i = 0;
            // Zero yields "không" plus the unit and skips the loop.
            string chuoi0 = so == 0 ? khong + " " + dvt : "";
            while (i < 5 & so != 0)
            {
                // Blank or "000" blocks add nothing, so 1000005 gives "Một triệu không trăm lẻ năm
                // đồng chẵn" with no thousands words.
                if (VB.Strings.Mid(chuoi1, (i * 3) + 1, 3) != "   " & VB.Strings.Mid(chuoi1, (i * 3) + 1, 3) != "000")
                {
                    // Block 4 is the decimal slot. It adds the unit word, then "chẵn" when the
                    // decimals are "00"; otherwise it spells the two decimals as tens and units
                    // followed by sole. In both cases the loop then ends.
                    if (i == 4)
                    {
                        chuoi0 += " " + dvt;
                        if (VB.Strings.Mid(chuoi1, (i * 3) + 2, 3) == "00") chuoi0 += " " + chan;
                        else
                        {
                            string a1 = VB.Strings.Mid(chuoi1, (i * 3) + 2, 1);
                            string a2 = VB.Strings.Mid(chuoi1, (i * 3) + 3, 1);
                            if (a1 == "0")
                            {
                                chuoi0 += " " + le + " " + VB.Strings.Trim(
                                    VB.Strings.Mid(bangso, VB.Strings.InStr(1, bangso, a2, VB.CompareMethod.Binary) + 1, 6));
                            }
                            else
                            {
                                chuoi0 += " " + (string.CompareOrdinal(a1, "1") > 0
                                    ? VB.Strings.Trim(VB.Strings.Mid(bangso, VB.Strings.InStr(1, bangso, a1, VB.CompareMethod.Binary) + 1, 6)) + " " + muoi
                                    : muoixx);
                                chuoi0 += a2 == "0" ? "" : " " + (a2 == "5" & string.CompareOrdinal(a1, "0") > 0
                                    ? lam
                                    : (a2 == "1" & string.CompareOrdinal(a1, "1") > 0
                                        ? mot
                                        : VB.Strings.Trim(VB.Strings.Mid(bangso, VB.Strings.InStr(1, bangso, a2, VB.CompareMethod.Binary) + 1, 6))));
                            }
                            chuoi0 += " " + sole;
                        }
                        break;
                    }
                    // These are the hundreds, tens and units characters of the block. Padding
                    // spaces sort below "0" in ordinal comparison, so they add no digit words.
                    string a3 = VB.Strings.Mid(chuoi1, (i * 3) + 1, 1);
                    string a4 = VB.Strings.Mid(chuoi1, (i * 3) + 2, 1);
                    string a5 = VB.Strings.Mid(chuoi1, (i * 3) + 3, 1);

                    // "không trăm" is written only after an earlier block, so 1005 gives "một ngàn
                    // không trăm lẻ năm", while a leading block skips it.
                    chuoi0 += string.CompareOrdinal(a3, "0") > 0
                        ? " " + VB.Strings.Trim(VB.Strings.Mid(bangso, VB.Strings.InStr(1, bangso, a3, VB.CompareMethod.Binary) + 1, 6)) + " " + tram
                        : (chuoi0 != "" ? " " + khong + " " + tram : "");
                    // For the tens digit, 0 before a nonzero units digit gives "lẻ", 1 gives
                    // "mười", and 2 to 9 give the digit word and "mươi".
                    chuoi0 += a4 == "0"
                        ? (a5 != "0" & i != 4 ? " " + le : "")
                        : (string.CompareOrdinal(a4, "1") > 0
                            ? " " + VB.Strings.Trim(VB.Strings.Mid(bangso, VB.Strings.InStr(1, bangso, a4, VB.CompareMethod.Binary) + 1, 6)) + " " + muoi
                            : (a4 == "1" ? " " + muoixx : ""));
                    // For the units digit, 5 after a nonzero tens digit is "lăm" (15 is "mười
                    // lăm"), 1 after tens of 2 or more is "mốt" (21 is "hai mươi mốt"), and 0 is
                    // silent.
                    chuoi0 += a5 == "5" & string.CompareOrdinal(a4, "0") > 0
                        ? " " + lam
                        : (a5 == "1" & string.CompareOrdinal(a4, "1") > 0
                            ? " " + mot
                            : (a5 != "0" ? " " + VB.Strings.Trim(VB.Strings.Mid(bangso, VB.Strings.InStr(1, bangso, a5, VB.CompareMethod.Binary) + 1, 6)) : ""));
                    // Blocks 0 to 2 get their scale word when any of their characters is not "0";
                    // block 3 is plain units.
                    if (i != 3)
                        chuoi0 += a3 != "0" | a4 != "0" | a5 != "0"
                            ? " " + VB.Strings.Trim(VB.Strings.Mid(bangso, VB.Strings.InStr(1, bangso, VB.Strings.Chr(i + 35).ToString(), VB.CompareMethod.Binary) + 1, 6))
                            : "";
                }
                i++;
            }
            // Drops the leading space and capitalizes the first letter.
            chuoi0 = VB.Strings.Trim(chuoi0);
            return VB.Strings.UCase(VB.Strings.Left(chuoi0, 1)) + VB.Strings.Right(chuoi0, VB.Strings.Len(chuoi0) - 1);
        }

    }
}
