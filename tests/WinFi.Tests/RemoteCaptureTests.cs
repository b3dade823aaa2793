using Xunit;

// The SSH providers and configuration windows name WPF types and WinFiApp (README, Tests); what runs here is
// the address check that SshConfigPage makes before it connects.
public class HostReachabilityTests
{
    [Fact]
    public void AddressMustBeIPv4OrResolveToIt()
    {
        // Only names that need no DNS server: the literal, the hosts file, an IPv6 literal.
        Assert.True(HostReachability.ResolvesToIPv4("127.0.0.1"));
        Assert.True(HostReachability.ResolvesToIPv4("localhost"));
        Assert.False(HostReachability.ResolvesToIPv4("::1"));
    }

    [Fact]
    public void PingAnswersOnlyForAReachableHost()
    {
        Assert.True(HostReachability.PingHost("127.0.0.1"));
        Assert.False(HostReachability.PingHost(string.Empty));
    }
}
