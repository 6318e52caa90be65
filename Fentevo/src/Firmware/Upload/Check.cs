using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Fentevo.Firmware.Upload
{
class Check
{
  public bool IsIpOk(string IP, ref int length)
  {
    bool result = true;

    int i;
    int index = i = 0;
    while (result && i < 4)
    {
      result = parse(IP, ref index);
      length = index;
      i++;
    }
    // The fourth octet must end the address: the text ends there or a ',' follows it.
    return result && (length > IP.Length || IP[length - 1] == ',');
  }

  /// <summary>
  /// Accepts a decimal value from 0 to 255, digits only; on any successful integer parse, length is
  /// set to the text length.
  /// </summary>
  public bool IsAddressOk(string s, ref int length)
  {
    bool result = false;
    int val;

    if (Int32.TryParse(s, NumberStyles.None, CultureInfo.InvariantCulture, out val))
    {
      if (val >= 0 && val < 256)
        result = true;
        length = s.Length;
    }
    return result;
  }

  /// <summary>
  /// Validates the octet starting at offset i and moves i past the following '.' or ','.
  /// </summary>
  private bool parse(string IP, ref int i)
  {
    bool result;

    // An IP with fewer than four octets runs out of text before the fourth.
    if (i > IP.Length)
      return false;

    int index, j;
    index = j = 0;

    System.Text.StringBuilder str = new System.Text.StringBuilder();
    str.Append(IP);
    str.Remove(0, i);

    while (j < str.Length && str.ToString()[j] != '.' && str.ToString()[j] != ',')
    {
      j++;
    }

    result = IsAddressOk(str.Remove(j, str.Length - j).ToString(), ref index);

    i = i + (j + 1);

    return result;
  }
}
}
