/*
 * Enums for dialog outcomes and activity result codes, where RESULT_OK is -1.
 */
using UnityEngine;


public enum AndroidDialogResult
{
	YES,
	NO,
	RATED,
	REMIND,
	DECLINED,
	CLOSED
}

public enum AdroidActivityResultCodes
{
	RESULT_OK        = -1,
	RESULT_CANCELED  = 0,
	RESULT_FIRST_USER= 1
}
