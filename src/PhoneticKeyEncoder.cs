#pragma warning disable 1591

[Microsoft.VisualBasic.CompilerServices.StandardModule]
public sealed class PhoneticKeyEncoder
{
    /// <summary>
    /// Returns a four-character sound-alike code. For example, "Robert" gives "R163".
    /// </summary>
    public static string Encode(string text)
    {
	    return (EncodeWithLength(text, 4));
    }
	
    /// <summary>
    /// Returns an empty string for text of length 0 or 1. Otherwise the result is the upper-cased
    /// first letter followed by digit codes, padded with '0' up to length characters.
    /// </summary>
    public static string EncodeWithLength(string text, int length){
	    string toReturn = "";
	    int textLength = text.Length;

	    if(textLength > 1){
		    text = text.ToUpper();
		    char[] array = text.ToCharArray();
		    System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();

		    stringBuilder.Length = 0;

		    int stored = 0;
		    int curentValue = 0;

		    // The first letter is kept as it is, and its own code is not stored. So in "BB" the
		    // second B still appends 1, giving "B100".
		    stringBuilder.Append(array[0]);

		    for (int i = 1; i <= textLength - 1; i++){
			    // Characters outside A-Z match no case and keep the previous curentValue.
			    switch (((int)array[i] - 65)){
				    case 0:
				    case 4:
				    case 7:
				    case 8:
				    case 14:
				    case 20:
				    case 22:
				    case 24:
				    {
					    // Vowels and H, W and Y get 0. 0 is never appended, but it resets stored,
					    // so the same code on either side of a vowel is written twice.
					    curentValue = 0;
					    break;
				    }

				    case 1:
				    case 5:
				    case 15:
				    case 21:
				    {
					    curentValue = 1;
					    break;
				    }

				    case 2:
				    case 6:
				    case 9:
				    case 10:
				    case 16:
				    case 18:
				    case 23:
				    case 25:
				    {
					    curentValue = 2;
					    break;
				    }

				    case 3:
				    case 19:
				    {
					    curentValue = 3;
					    break;
				    }

				    case 11:
				    {
					    curentValue = 4;
					    break;
				    }

				    case 12:
				    case 13:
				    {
					    curentValue = 5;
					    break;
				    }

				    case 17:
				    {
					    curentValue = 6;
					    break;
				    }
			    }

			    // A code is appended only when it differs from the previous letter's code, so runs
			    // of same-sounding letters collapse into one digit.
			    if(curentValue != stored){
				    if(curentValue != 0){
					    stringBuilder.Append(curentValue);
				    }
			    }
			    stored = curentValue;

			    // Stops once the code reaches length characters, so the rest of the text is ignored.
			    if(stringBuilder.Length == length){
				    break;
			    }
		    }

		    int codeLength = stringBuilder.Length;

		    // Short codes are padded with zeros. For example, "Lee" gives "L" and then "L000".
		    if(codeLength < length){
			    stringBuilder.Append('0', checked(length - codeLength));
		    }

		    toReturn = stringBuilder.ToString();
	    }

	    return toReturn;
    }
}

#pragma warning restore 1591
