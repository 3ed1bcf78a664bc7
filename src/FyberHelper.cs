/*
 * A partner helper that keeps the IPartnerHelper base behaviour unchanged.
 */
using UnityEngine;

public class FyberHelper : IPartnerHelper {

}
