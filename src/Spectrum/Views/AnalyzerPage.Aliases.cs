// The network list's files name the scan source and its results under their own names.
global using ScanResult = BeaconInfo;
global using NetworkRecord = WifiProviderModel;
global using ScanSource = ProviderKind;
global using ScanEventArgs = DeviceProviderType;
global using ScanState2 = CaptureFormat;
