/*
 * Names the human kinds: boy, clerk, nurse and grandfather.
 */
using UnityEngine;

public enum HumanType {
		Boy,Clerk,Nurse,Grandfather,
}
