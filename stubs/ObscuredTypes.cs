// Stand-in for the anti-cheat package's ObscuredTypes, which is not served: serializable holders
// that keep their value as it is. Nothing is masked or ciphered.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	[Serializable]
	public struct ObscuredInt
	{
		private int value;

		public static implicit operator ObscuredInt(int v) { return new ObscuredInt { value = v }; }
		public static implicit operator int(ObscuredInt v) { return v.value; }

		public override string ToString() { return value.ToString(); }
		public string ToString(string format) { return value.ToString(format); }
	}

	[Serializable]
	public struct ObscuredBool
	{
		private bool value;

		public static implicit operator ObscuredBool(bool v) { return new ObscuredBool { value = v }; }
		public static implicit operator bool(ObscuredBool v) { return v.value; }

		public override string ToString() { return value.ToString(); }
	}

	[Serializable]
	public struct ObscuredDouble
	{
		private double value;

		public static implicit operator ObscuredDouble(double v) { return new ObscuredDouble { value = v }; }
		public static implicit operator double(ObscuredDouble v) { return v.value; }

		public override string ToString() { return value.ToString(); }
	}

	[Serializable]
	public struct ObscuredString
	{
		private string value;

		public static implicit operator ObscuredString(string v) { return new ObscuredString { value = v }; }
		public static implicit operator string(ObscuredString v) { return v.value; }

		public override string ToString() { return value; }

		/// <summary>Gives back its argument: no cipher here.</summary>
		public static string EncryptDecrypt(string value) { return value; }
	}
}
