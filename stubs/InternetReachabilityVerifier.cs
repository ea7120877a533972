// Stand-in for the Internet Reachability Verifier asset: a small working replacement that takes
// the network as verified while the machine reports one available, checked on each read.
using System.Net.NetworkInformation;
using UnityEngine;

public class InternetReachabilityVerifier : MonoBehaviour
{
	public enum Status
	{
		Offline,
		NetVerified
	}

	public System.Action<Status> statusChangedDelegate;

	Status lastStatus = Status.Offline;

	public Status status{
		get{
			Status now = NetworkInterface.GetIsNetworkAvailable() ? Status.NetVerified : Status.Offline;
			if(now != lastStatus){
				lastStatus = now;
				if(statusChangedDelegate != null){
					statusChangedDelegate(now);
				}
			}
			return now;
		}
	}
}
