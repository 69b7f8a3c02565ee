// 招标工具页面脚本：页面与程序之间通过隐藏域 ACAD_Cmd / ACAD_Txt 和按钮 ACAD_Btn 交换命令与数据
// 数据格式："显示名\b值\f显示名\b值..."

function GetFields() {
    var arr = [];
    var tags = ["input", "select", "textarea"];
    for (var t = 0; t < tags.length; t++) {
        var els = document.getElementsByTagName(tags[t]);
        for (var i = 0; i < els.length; i++) {
            if (els[i].getAttribute("data-displayname")) arr.push(els[i]);
        }
    }
    return arr;
}

function ShowJson(el, strValue) {
    var data;
    try { data = JSON.parse(strValue); } catch (e) { el.innerText = strValue; return; }
    if (!data) return;
    if (!(data instanceof Array)) data = [data];
    var html = "<table border='1' cellspacing='0' cellpadding='3'>";
    for (var i = 0; i < data.length; i++) {
        for (var k in data[i]) {
            if (data[i].hasOwnProperty("Name") && k != "Name") html += "<tr><td>" + data[i].Name + "</td><td>" + data[i][k] + "</td></tr>";
            else if (!data[i].hasOwnProperty("Name")) html += "<tr><td>" + k + "</td><td>" + data[i][k] + "</td></tr>";
        }
    }
    el.innerHTML = html + "</table>";
}

function InitData(strTxt) {
    var arrKV = strTxt.split("\f");
    var fields = GetFields();
    var views = document.getElementsByTagName("div");
    for (var i = 0; i < arrKV.length; i++) {
        var nv = arrKV[i].split("\b");
        if (nv.length < 2) continue;
        for (var j = 0; j < fields.length; j++) {
            if (fields[j].getAttribute("data-displayname") == nv[0]) fields[j].value = nv[1];
        }
        for (var k = 0; k < views.length; k++) {
            if (views[k].getAttribute("data-displayname") == nv[0]) ShowJson(views[k], nv[1]);
        }
    }
}

function OnNetDialog() {
    var strCmd = document.getElementById("ACAD_Cmd").value;
    var strTxt = document.getElementById("ACAD_Txt").value;
    if (strCmd == "initdata") InitData(strTxt);
    else if (typeof window[strCmd] == "function") window[strCmd]();
}

function SerialData() {
    var fields = GetFields();
    var arr = [];
    for (var i = 0; i < fields.length; i++) {
        arr.push(fields[i].getAttribute("data-displayname") + "\b" + fields[i].value);
    }
    return arr.join("\f");
}

function CheckData() {
    var fields = GetFields();
    var nErr = 0;
    for (var i = 0; i < fields.length; i++) {
        var bErr = fields[i].getAttribute("required") != null && fields[i].value == "";
        fields[i].style.backgroundColor = bErr ? "#ffd0d0" : "";
        if (bErr) nErr++;
    }
    return nErr;
}

function SendCmd(strCmd, strTxt) {
    document.getElementById("ACAD_Cmd").value = strCmd;
    document.getElementById("ACAD_Txt").value = strTxt == null ? "" : strTxt;
    document.getElementById("ACAD_Btn").click();
}

function OnMakePDF(strPdf) { SendCmd("OnMakePDF", strPdf); }
function OnBatPDF() { SendCmd("OnBatPDF", ""); }
function OnSignPDF(strPdf) { SendCmd("OnSignPDF", strPdf); }
function OnUpPDF(strPdf) { SendCmd("OnUpPDF", strPdf); }
function OnViewPDF(strPdf) { SendCmd("OnViewPDF", strPdf); }
function OnDeletePDF(strPdf) { SendCmd("OnDeletePDF", strPdf); }
function OnGenPBZB() { SendCmd("OnGenPBZB", ""); }
function OnGenZBFile() { SendCmd("OnGenZBFile", ""); }
function OnOpenProject(strPath) { SendCmd("OnOpenProject", strPath); }
function OnDeleteProject(strPath) { SendCmd("OnDeleteProject", strPath); }
function OnNavigate(strUrl) { SendCmd("OnNavigate", strUrl); }

function Quote(s) {
    return "'" + String(s).replace(/\\/g, "\\\\").replace(/'/g, "\\'") + "'";
}

function OnProjectListCallback() {
    var strTxt = document.getElementById("ACAD_Txt").value;
    var list = strTxt ? JSON.parse(strTxt) : [];
    var html = "<table border='1' cellspacing='0' cellpadding='3'><tr><th>项目名称</th><th>路径</th><th>最后打开</th><th></th></tr>";
    for (var i = 0; i < list.length; i++) {
        var p = list[i];
        html += "<tr><td>" + p.ProjectName + "</td><td>" + p.ProjectPath + "</td><td>" + p.LastTime + "</td><td>"
            + "<a href='#' onclick=\"OnOpenProject(" + Quote(p.ProjectPath) + ");return false;\">打开</a> "
            + "<a href='#' onclick=\"OnDeleteProject(" + Quote(p.ProjectPath) + ");return false;\">删除</a></td></tr>";
    }
    document.getElementById("prjList").innerHTML = html + "</table>";
}

function InitMakePDF() {
    var list = JSON.parse(document.getElementById("ACAD_Txt").value || "[]");
    var html = "<table border='1' cellspacing='0' cellpadding='3'>";
    for (var i = 0; i < list.length; i++) {
        var r = list[i];
        if (r.PDF != null) {
            html += "<tr><td>" + r.strFileName + "</td><td>" + r.PDF + "</td><td>" + r.Sign + "</td></tr>";
        }
        else {
            var f = Quote(r.strFileName);
            html += "<tr><td>" + r.NodeName + "</td><td>" + r.strFileName + "</td><td>已上传：" + r.HasPDF + "</td><td>"
                + "<a href='#' onclick=\"OnUpPDF(" + f + ");return false;\">上传</a> "
                + "<a href='#' onclick=\"OnViewPDF(" + f + ");return false;\">查看</a> "
                + "<a href='#' onclick=\"OnDeletePDF(" + f + ");return false;\">删除</a></td></tr>";
        }
    }
    document.getElementById("pdfList").innerHTML = html + "</table>";
}
