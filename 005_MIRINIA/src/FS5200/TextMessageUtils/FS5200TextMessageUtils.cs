/*
 * Converts text to and from a fixed 20-byte field using one static table that maps
 * single-character strings to byte codes. The static constructor fills that table once, before any
 * method runs. Encoding looks up each character's code, and decoding maps each byte back to its
 * key through a reverse search. getRegEx turns the same keys into a pattern that accepts only
 * strings made of mapped characters. Space, digits, some punctuation and the listed upper-case
 * Latin and Cyrillic letters are mapped; anything else, such as a lower-case letter, fails
 * encoding or decodes to nothing.
 */
using System;

namespace MIRINIA.FS5200.TextMessageUtils
{
	public class FS5200TextMessageUtils
	{
		/// <summary>
		/// The one public character; getBytesFromString fills every unused slot with its code.
		/// </summary>
		public const string space = " ";
		private const string Abg = "А";
		private const string Bbg = "Б";
		private const string Wbg = "В";
		private const string Gbg = "Г";
		private const string Dbg = "Д";
		private const string Ebg = "Е";
		private const string Vbg = "Ж";
		private const string Zbg = "З";
		private const string Ibg = "И";
		private const string Jbg = "Й";
		private const string Kbg = "К";
		private const string Lbg = "Л";
		private const string Mbg = "М";
		private const string Nbg = "Н";
		private const string Obg = "О";
		private const string Pbg = "П";
		private const string Rbg = "Р";
		private const string Sbg = "С";
		private const string Tbg = "Т";
		private const string Ubg = "У";
		private const string Fbg = "Ф";
		private const string Hbg = "Х";
		private const string Cbg = "Ц";
		private const string CHbg = "Ч";
		private const string SHbg = "Ш";
		private const string SHTbg = "Щ";
		private const string Ybg = "Ъ";
		private const string JUbg = "Ю";
		private const string Qbg = "Я";
		private const string Euml = "Ё";
		private const string Erii = "Ы";
		private const string Eob = "Э";
		private const string Ex = "!";
		private const string marks = "\"";//\" - is for presenting the single symbol "
		private const string Dies = "#";
		private const string Dollar = "$";
		private const string Percent = "%";
		private const string And = "&";
		private const string singleMarks = "'";
		private const string bracketLeft = "(";
		private const string bracketRight = ")";
		private const string star = "*";
		private const string plus = "+";
		private const string comma = ",";
		private const string minus = "-";
		private const string point = ".";
		private const string slash = "/";
		private const string zero = "0";
		private const string one = "1";
		private const string two = "2";
		private const string three = "3";
		private const string four = "4";
		private const string five = "5";
		private const string six = "6";
		private const string seven = "7";
		private const string eight = "8";
		private const string nine = "9";
		private const string colon = ":";
		private const string semicolon = ";";
		private const string less = "<";
		private const string equal = "=";
		private const string greater = ">";
		private const string question = "?";
		private const string At = "@";
		private const string A = "A";
		private const string B = "B";
		private const string C = "C";
		private const string D = "D";
		private const string E = "E";
		private const string F = "F";
		private const string G = "G";
		private const string H = "H";
		private const string I = "I";
		private const string J = "J";
		private const string K = "K";
		private const string L = "L";
		private const string M = "M";
		private const string N = "N";
		private const string O = "O";
		private const string P = "P";
		private const string Q = "Q";
		private const string R = "R";
		private const string S = "S";
		private const string T = "T";
		private const string U = "U";
		private const string V = "V";
		private const string W = "W";
		private const string X = "X";
		private const string Y = "Y";
		private const string Z = "Z";

		/// <summary>
		/// Keys are one-character strings and values are boxed bytes. The static constructor fills
		/// the table and every method below only reads it, so a character's code is the same
		/// everywhere. Codes run from 0 to 90 and each is used once, which lets getString map a
		/// byte back to exactly one key.
		/// </summary>
		static private System.Collections.Hashtable m_hash;

		/// <summary>
		/// generates bytes which represent characters of text string
		/// </summary>
		/// <param name="message"></param>
		/// <returns></returns>
		public static byte[] getBytesFromString(string message)
		{
			// The result always has 20 bytes, whether the message is shorter or longer.
			byte[] bytes = new byte[20];
			// A null or empty message returns the new array untouched, all zeros, which is the
			// same padding the loop below writes because space maps to 0.
			if( null == message || message == string.Empty )
				return bytes;

			// считаем, что строка может быть сдлинной до 20 символов
			for( int count = 0; count < 20; count ++ )
				bytes[ count ] = (byte) m_hash[ space ];	    

			// Only the first 20 characters fit the field; the rest are not sent.
			for( int i = 0; i < message.Length && i < bytes.Length; i++ )
			{
				// если ключ не найден в коллекции
				if( ! m_hash.Contains( message[i].ToString() ))
					return null;
                
				// The cast unboxes the stored byte. For example, "HI" gives 72 and 73 in the first
				// two slots and 0 in the other eighteen. One unmapped character, such as "h",
				// among the first 20 makes the method return null rather than a partial array,
				// while characters past the twentieth are never checked.
				bytes[ i ] = (byte) m_hash[ message[i].ToString() ];
			}
            
			getStringFromBytes( bytes );
			return bytes;
		}

		/// <summary>
		/// generates text string from bytes. If byte is no equal to the symbol, returns string.empty
		/// </summary>
		/// <param name="bytes"></param>
		/// <returns></returns>
		public static string getStringFromBytes( byte[] bytes )
		{
			// Null or zero-length input yields an empty string rather than an exception.
			if( null == bytes || bytes.Length < 1 )
				return string.Empty;

			string text = string.Empty;

			for( int count = 0; count < bytes.Length; count ++ )
			{
				// Each byte is decoded on its own. A byte with no entry adds nothing, so the text
				// can be shorter than the array, and zero padding comes back as spaces. For
				// example, {72, 73, 0} decodes to "HI " and {72, 200} decodes to "H".
				text += getString( bytes[count] );
            }

			return text;
		}

		/// <summary>
		/// returns regular expression string
		/// </summary>
		/// <returns></returns>
		public static string getRegEx()
		{
			// Builds a pattern of the form ^([...]*)$, so a whole string matches only when every
			// character is one of the table's keys; because of the star, the empty string also
			// matches.
			string regEx1 = "^([";
			string regEx2 = "]*)$";

			// Keys come out in Hashtable order, so their order inside the brackets is not fixed;
			// each key is followed by a comma, and the last comma is removed below.
			foreach( object key in m_hash.Keys )
				if( key is string )
					regEx1 += key.ToString() + ",";

			// get the last symbol index - comma;
			int iStart = regEx1.LastIndexOf(",");
            
			// remove above symbol;
			regEx1 = regEx1.Remove( iStart, 1 );

			// concatenate two strings;
			regEx1 += "-";
			// The hyphen sits just before the closing bracket, where a character class treats it
			// as a literal rather than as a range.
			regEx1 += regEx2;
            
			return regEx1;
		}

		/// <summary>
		/// Runs once, before the first use of any static member, so every method sees the full
		/// table. Hashtable.Add throws on a duplicate key, so each constant added here must be a
		/// distinct character.
		/// </summary>
		static FS5200TextMessageUtils()
		{
			m_hash = new System.Collections.Hashtable();

		    // Space maps to 0, the value a new byte array already holds, so zero padding and space
		    // padding are the same bytes.
		    m_hash.Add( space, (byte) 0 );
            
		    m_hash.Add( Abg, (byte) 1 );
		    m_hash.Add( Bbg, (byte) 2 );
		    m_hash.Add( Wbg, (byte) 3 );
		    m_hash.Add( Gbg, (byte) 4 );
		    m_hash.Add( Dbg, (byte) 5 );
		    m_hash.Add( Ebg, (byte) 6 );
		    m_hash.Add( Vbg, (byte) 7 );
		    m_hash.Add( Zbg, (byte) 8 );
		    m_hash.Add( Ibg, (byte) 9 );
		    m_hash.Add( Jbg, (byte) 10 );
		    m_hash.Add( Kbg, (byte) 11 );
		    m_hash.Add( Lbg, (byte) 12 );
		    m_hash.Add( Mbg, (byte) 13 );
		    m_hash.Add( Nbg, (byte) 14 );
		    m_hash.Add( Obg, (byte) 15 );
		    m_hash.Add( Pbg, (byte) 16 );
		    m_hash.Add( Rbg, (byte) 17 );
		    m_hash.Add( Sbg, (byte) 18 );
		    m_hash.Add( Tbg, (byte) 19 );
		    m_hash.Add( Ubg, (byte) 20 );
		    m_hash.Add( Fbg, (byte) 21 );
		    m_hash.Add( Hbg, (byte) 22 );
		    m_hash.Add( Cbg, (byte) 23 );
		    m_hash.Add( CHbg, (byte) 24 );
		    m_hash.Add( SHbg, (byte) 25 );
		    m_hash.Add( SHTbg, (byte) 26 );
		    m_hash.Add( Ybg, (byte) 27 );
		    m_hash.Add( JUbg, (byte) 28 );
		    m_hash.Add( Qbg, (byte) 29 );
		    m_hash.Add( Euml, (byte) 30 );
		    m_hash.Add( Erii, (byte) 31 );
		    m_hash.Add( Eob, (byte) 32 );
		    m_hash.Add( Ex, (byte) 33 );
		    m_hash.Add( marks, (byte) 34 );
		    m_hash.Add( Dies, (byte) 35 );
		    m_hash.Add( Dollar, (byte) 36 );
		    m_hash.Add( Percent, (byte) 37 );
		    m_hash.Add( And, (byte) 38 );
		    m_hash.Add( singleMarks, (byte) 39 );
		    m_hash.Add( bracketLeft, (byte) 40 );
		    m_hash.Add( bracketRight, (byte) 41 );
		    m_hash.Add( star, (byte) 42 );
		    m_hash.Add( plus, (byte) 43 );
		    m_hash.Add( comma, (byte) 44 );
		    m_hash.Add( minus, (byte) 45 );
		    m_hash.Add( point, (byte) 46 );
		    m_hash.Add( slash, (byte) 47 );
		    m_hash.Add( zero, (byte) 48 );
		    m_hash.Add( one, (byte) 49 );
		    m_hash.Add( two, (byte) 50 );
		    m_hash.Add( three, (byte) 51 );
		    m_hash.Add( four, (byte) 52 );
		    m_hash.Add( five, (byte) 53 );
		    m_hash.Add( six, (byte) 54 );
		    m_hash.Add( seven, (byte) 55 );
		    m_hash.Add( eight, (byte) 56 );
		    m_hash.Add( nine, (byte) 57 );
		    m_hash.Add( colon, (byte) 58 );
		    m_hash.Add( semicolon, (byte) 59 );
		    m_hash.Add( less, (byte) 60 );
		    m_hash.Add( equal, (byte) 61 );
		    m_hash.Add( greater, (byte) 62 );
		    m_hash.Add( question, (byte) 63 );
		    m_hash.Add( At, (byte) 64 );
		    m_hash.Add( A, (byte) 65 );
		    m_hash.Add( B, (byte) 66 );
		    m_hash.Add( C, (byte) 67 );
		    m_hash.Add( D, (byte) 68 );
		    m_hash.Add( E, (byte) 69 );
		    m_hash.Add( F, (byte) 70 );
		    m_hash.Add( G, (byte) 71 );
		    m_hash.Add( H, (byte) 72 );
		    m_hash.Add( I, (byte) 73 );
		    m_hash.Add( J, (byte) 74 );
		    m_hash.Add( K, (byte) 75 );
		    m_hash.Add( L, (byte) 76 );
		    m_hash.Add( M, (byte) 77 );
		    m_hash.Add( N, (byte) 78 );
		    m_hash.Add( O, (byte) 79 );
		    m_hash.Add( P, (byte) 80 );
		    m_hash.Add( Q, (byte) 81 );
		    m_hash.Add( R, (byte) 82 );
		    m_hash.Add( S, (byte) 83 );
		    m_hash.Add( T, (byte) 84 );
		    m_hash.Add( U, (byte) 85 );
		    m_hash.Add( V, (byte) 86 );
		    m_hash.Add( W, (byte) 87 );
		    m_hash.Add( X, (byte) 88 );
		    m_hash.Add( Y, (byte) 89 );
		    m_hash.Add( Z, (byte) 90 );
		}

		private static string getString1( byte b )
		{
			string strFromByte = ((char) b).ToString();

			System.Collections.IEnumerator myEnumerator = m_hash.Keys.GetEnumerator();

			while ( myEnumerator.MoveNext() )
			{
				string str = (string) myEnumerator.Current;    
   
				if( strFromByte == str )
					return str;
			}
            
			return string.Empty;
		}

		/// <summary>
		/// Reverse lookup by linear search: the outer loop checks whether any value equals b, then
		/// the inner loop scans the keys again for the one whose value is b. Each call can take two
		/// passes over about 90 entries, and a byte above 90 returns an empty string.
		/// </summary>
		private static string getString( byte b )
		{
			System.Collections.IEnumerator myEnumerator = m_hash.Values.GetEnumerator();
			while ( myEnumerator.MoveNext() )
			{
				byte code = (byte) myEnumerator.Current;
				if( b == code )
				{
					System.Collections.IEnumerator myEnumeratorKeys = m_hash.Keys.GetEnumerator();

					while( myEnumeratorKeys.MoveNext() )
						if( (byte) m_hash[ myEnumeratorKeys.Current ] == b )
							return (string) myEnumeratorKeys.Current;
				}
			}
            
			return string.Empty;
		}
	}
}
