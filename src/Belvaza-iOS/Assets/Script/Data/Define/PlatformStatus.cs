/*
 * The explicit outcome values run from 0 to 22 without gaps, and Success is the only zero.
 * LogoutSuccess and QuitSuccess are nonzero, so a test against zero does not separate success from
 * failure. Several operations pair a Fail code with a Cancel code.
 */
using UnityEngine;

// 플랫폼 작업 결과.
public enum PlatformStatus
{
	// 반드시 큰 관렸수로 설정할 것.
	Success                    = 0,
	InitFail                   = 1,
	LoginFail                  = 2,
	PayFail                    = 3,
	PayCancel                  = 4,
	PaySubmitOrder             = 5,
	LoginCancel                = 6,
	SessionInvalid             = 7,
	RequestOrderFail           = 8,
	RequestOrderCancel         = 9,
	LogoutFail                 = 10,
	DestroyFail                = 11,
	SwitchAccountFail          = 12,
	SwitchAccountCancel        = 13,
	RegisterGuestAccountFail   = 14,
	RegisterGuestAccountCancel = 15,
	Failure                    = 16,
	Cancel                     = 17,
	LogoutSuccess              = 18,
	QuitSuccess                = 19,
	PurchaseFailure            = 20,
	Login                      = 21,
	RecLogin                   = 22,
}
