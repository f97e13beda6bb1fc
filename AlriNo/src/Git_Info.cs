/*
 * Empty static revision strings; the about box reads REVISION_COUNT.
 */
using System;

public class Git_Info
{
    public static String REVISION_DATE = "";
    public static String REVISION_BRANCH = "";
    public static String REVISION_COUNT = "";
    public static String REVISION_TAG = "";
}
