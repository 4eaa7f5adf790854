/*
 * Gives SerializableDictionary with Int64 keys and string values its own named type marked
 * [Serializable].
 */
using com.bribevex.Common;
using System;

namespace com.bribevex.Common
{
  [Serializable]
  public class ChatPrivateSerializableDictionary : SerializableDictionary<Int64, string>
  {
  }
}
