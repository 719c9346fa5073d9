/*
 * Tests of the control's COM registration hooks and the registry helper against live keys. One
 * builds a CLSID key holding only InprocServer32, registers and unregisters the class and checks
 * what stays. The other writes a value under the current user and reads it back, then reads a
 * missing value and a missing key. Each test deletes its keys in a finally block.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Xunit;
using BelneLia.ATUTariffCostControl;

namespace ATUTariffCostControl.Tests
{
	[Collection("TariffData")]
	public class RegistryTests
	{
		[Fact]
		public void RegisterClassWritesTheControlKeysAndUnregisterClassRemovesThem()
		{
			const string clsid = @"CLSID\{5C0D6E4A-3B1F-4F7E-9D2A-7A1E0C9B8F11}";
			const string key = @"HKEY_CLASSES_ROOT\" + clsid;
			Assembly assembly = typeof(ATUTariffCostComponent).Assembly;
			// The pre-made InprocServer32 lets the test check that registration adds CodeBase to
			// an existing key and unregistration leaves the key itself.
			Registry.ClassesRoot.CreateSubKey(clsid + @"\InprocServer32").Close();
			try
			{
				ATUTariffCostComponent.RegisterClass(key);
				using (RegistryKey k = Registry.ClassesRoot.OpenSubKey(clsid))
				{
					Assert.NotNull(k.OpenSubKey("Control"));
					Assert.Equal("131457", k.OpenSubKey("MiscStatus").GetValue(""));
					Assert.Equal(assembly.CodeBase, k.OpenSubKey("InprocServer32").GetValue("CodeBase"));
					// Only major and minor, such as 1.0 for version 1.0.0.0.
					Assert.Equal(assembly.GetName().Version.ToString(2), k.OpenSubKey("Version").GetValue(""));
					Assert.Equal("{" + assembly.GetCustomAttribute<GuidAttribute>().Value + "}", k.OpenSubKey("TypeLib").GetValue(""));
				}

				ATUTariffCostComponent.UnregisterClass(key);
				using (RegistryKey k = Registry.ClassesRoot.OpenSubKey(clsid, true))
				{
					// Registry names ignore case, so the comparison does too.
					Assert.Equal(new[] { "InprocServer32" }, k.GetSubKeyNames(), StringComparer.OrdinalIgnoreCase);
					Assert.Null(k.OpenSubKey("InprocServer32").GetValue("CodeBase"));
					k.DeleteSubKey("InprocServer32");
				}
				// With InprocServer32 gone, unregistering again must still return without
				// throwing.
				ATUTariffCostComponent.UnregisterClass(key);
			}
			finally
			{
				// False stops the call from throwing when the key is already gone.
				Registry.ClassesRoot.DeleteSubKeyTree(clsid, false);
			}
		}

		[Fact]
		public void ReadRegistryReadsWhatWriteRegistryWroteAndNullWhereNothingIs()
		{
			const string subKey = @"Software\ATUTariffCostControl.Tests";
			object value = null;
			try
			{
				RegistryHelper.WriteRegistry(Registry.CurrentUser, subKey, "Setting", "written");
				Assert.True(RegistryHelper.ReadRegistry(Registry.CurrentUser, subKey, "Setting", ref value));
				Assert.Equal("written", value);

				// A miss, whether of the value or the whole subkey, returns false and sets value
				// to null, even over an earlier value.
				Assert.False(RegistryHelper.ReadRegistry(Registry.CurrentUser, subKey, "Missing", ref value));
				Assert.Null(value);
				value = "left over";
				Assert.False(RegistryHelper.ReadRegistry(Registry.CurrentUser, subKey + @"\Missing", "Setting", ref value));
				Assert.Null(value);
			}
			finally
			{
				Registry.CurrentUser.DeleteSubKeyTree(subKey, false);
			}
		}
	}
}
