@echo off
echo This stands in for the UpdateExample 1.1.0 installer and installs nothing.
pause
